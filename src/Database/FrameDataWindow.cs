/*
 * Windows Forms window that shows and edits a frame data table in a FrameDataGridView
 * (dataGridView1). In the LABEL_CREATE_LITE product type, a plain DataGridView
 * (wrapperDataGridView) is laid over it and keeps its own undo and redo lists, which are keyed by
 * a row number stored in hidden column 1. Loading runs through SetDBParam, MakeTempFolderForAccess
 * and ReflectDB into DataFiles.Load, and saving runs through FileSave into DataFiles.Save.
 * Entering a cell copies that row into the shared Commands.dbTable through SetCurrentTable and
 * raises DataBaseSelectChanged, while edits raise ResetFrameText. Menu and context-menu states are
 * recomputed each time a menu opens, and further helpers exchange authority, representer and
 * print-setting data with the table.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Database;
using EvvoDex.Core.Parts.Frames;
using Printing = EvvoDex.Template.Printing;
using Authority = EvvoDex.Template.Authority;
using Representation = EvvoDex.Template.Representation;
using Documents = EvvoDex.Template.Documents;
using Commands = EvvoDex.Template.Common.AppShareCommand;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベースの編集を行うフォームです。
    /// </summary>
    public class FrameDataWindow : Form
    {
        private const int cardColumnLimit = 60;
        /// <summary>
        /// Window title that SelectRefrectionDBType sets when the grid is editable (dbType true).
        /// OUT_DB_TEXT below is the title for the read-only view, and every LABEL_CREATE_LITE view
        /// uses it.
        /// </summary>
        private const string INNNER_DB_TEXT = "データベース編集画面";
        private const string OUT_DB_TEXT = "データベース確認画面";
        /// <summary>
        /// Texts for menuFileOpen. InitializeComponent starts with the import text, and
        /// SelectRefrectionDBType or SetMenuText switch to the reference text when
        /// ReferenceDBSetting or dbType is false.
        /// </summary>
        private const string InnnerDBImportMenu = "データベースインポート(&I)...";
        private const string OuterDBImportMenu = "データベース参照(&R)...";
        private const int rowIndexMin = 2;

        /// <summary>
        /// Values passed as int to SetDBCurrent, which stores them in TManager.GridCurrentIndex.
        /// OpenDatabase passes NEW, which is 0.
        /// </summary>
        private enum DB_OPEN_TYPE : int
        {
            NEW = 0,
            RELOAD = 1
        }

        /// <summary>
        /// One undo or redo entry of the wrapper grid. rowIndex is the number kept in hidden column
        /// 1 of wrapperDataGridView, not a display position. columnIndex is the grid column, and
        /// data is the cell text to write back.
        /// </summary>
        public struct StrWrapperData
        {
            public int columnIndex;
            public int rowIndex;
            public string data;
        }

        private enum UsersMDBColumn : int
        {
            ID = 0,
            Pass = 1,
            Authority = 2
        }

        private System.ComponentModel.IContainer components;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuFileNew;
        private ToolStripMenuItem menuFileOpen;
        private ToolStripMenuItem menuFileSave;
        private ToolStripMenuItem menuFileExit;
        private ToolStripMenuItem menuEdit;
        private ToolStripMenuItem menuEditUndo;
        private ToolStripMenuItem menuEditRedo;
        private ToolStripMenuItem menuEditCut;
        private ToolStripMenuItem menuEditCopy;
        private ToolStripMenuItem menuEditPaste;
        private ToolStripMenuItem menuEditDelete;
        private ToolStrip toolStrip1;
        private ToolStripButton toolFileNew;
        private ToolStripButton toolFileOpen;
        private ToolStripButton toolFileSave;
        private ToolStripButton toolEditCut;
        private ToolStripButton toolEditCopy;
        private ToolStripButton toolEditPaste;
        private ToolStripButton toolEditUndo;
        private ToolStripButton toolEditRedo;
        private ToolStripContainer toolStripContainer1;
        private ToolStripMenuItem menuImport;
        private ToolStripMenuItem menuImportCell;
        private ToolStripMenuItem menuImportRow;
        private ToolStripMenuItem menuImportColumn;
        private ToolStripMenuItem menuEditClear;
        private ToolStripMenuItem menuEditFind;
        private ToolStripMenuItem menuEditReplace;
        private ToolStripMenuItem menuEditColumnSettings;
        private ContextMenuStrip frameContextMenuStrip;
        private ToolStripMenuItem menuFrameCut;
        private ToolStripMenuItem menuFrameCopy;
        private ToolStripMenuItem menuFramePaste;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem menuFrameInsert;
        private ToolStripMenuItem menuFrameDelete;
        private ToolStripMenuItem menuFrameClear;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem menuFrameColumnSettings;
        private ToolStripMenuItem menuFrameInsertCell;
        private ToolStripMenuItem menuFrameInsertRow;
        private ToolStripMenuItem menuFrameInsertColumn;
        private ToolStripSeparator toolStripSeparator1;
        private DataGridView wrapperDataGridView;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// The same control is also exposed as GridView. The Table setter and BDBOpen use that
        /// name, and the rest of the form uses this field.
        /// </summary>
        public FrameDataGridView dataGridView1;
        public EvvoDex.Library.Controls.FrameDataGridView GridView
        {
            get { return this.dataGridView1; }
        }

        #region メンバ変数
        /// <summary>
        /// When true, CheckDataSave returns true at once without offering to save.
        /// </summary>
        private bool fileNew = false;
        /// <summary>
        /// toolFileNew_Click sets this to false when the user cancels or fails the save prompt, and
        /// ClearDBWithoutConfirming sets it back to true.
        /// </summary>
        private bool dbNew = true;
        /// <summary>
        /// Undo and redo stacks used only on the wrapper-grid path, because the main grid keeps its
        /// own undo inside FrameDataGridView. The top of each stack is the last element, which
        /// GetUndoData and GetRedoData read.
        /// </summary>
        private List<StrWrapperData> undoList = new List<StrWrapperData>();
        private List<StrWrapperData> redoList = new List<StrWrapperData>();
        /// <summary>
        /// True while DetachEvent has been called more times than AttachEvent.
        /// dataGridView1_CellValueChanged returns at once while it is set.
        /// </summary>
        public bool eventStop;
        /// <summary>
        /// menuEditDelete_Click sets this to true, and toolEditRedo_Click holds it true only for
        /// the duration of the grid's Redo call. Other code reads it through ColmunDelete.
        /// </summary>
        private bool colmunDelete;
        /// <summary>
        /// True when the last key event on the grid carried Alt as its only modifier. While it
        /// holds, CellEnter, the column-title dialog and header double-click do nothing, and
        /// opening the menu strip clears it.
        /// </summary>
        private bool altKeyDown;
        /// <summary>
        /// Query mode flag. It disables every insert item, makes the edit and context menus use
        /// their query branch, and makes IsModifyCheck count one extra row.
        /// </summary>
        private bool queryExecute;
        /// <summary>
        /// Full path of the loaded database. ReflectDB reads its extension to skip AdjustColumnName
        /// for .xls and .xlsx files.
        /// </summary>
        private string dbPath = string.Empty;
        /// <summary>
        /// Titles of the data columns only. ColmunsNameList(param) fills it from the loaded table's
        /// captions, and ColmunsNameList() fills it from the grid headers after RejectColmunHeader
        /// has stripped them.
        /// </summary>
        private List<string> colmunsName = new List<string>();
        private EvvoDex.Template.Printing.CustomSettingInfo printInfo;
        /// <summary>
        /// Snapshot of the wrapper grid made by WrapperClone. wrapperDataGridView_CellEndEdit
        /// compares an edited cell with it to detect a real change and then stores the new value in
        /// it.
        /// </summary>
        private DataTable dtBackUp = new DataTable();
        /// <summary>
        /// return_Replace skips MakeUndoPg while this is true and then clears it.
        /// dataGridView1_RowsAdded sets it by comparing beforeRowCount with afterRowCount, and
        /// FrameDataWindow_Shown clears it.
        /// </summary>
        private bool rowCountChange;
        private int beforeRowCount;
        private int afterRowCount;
        /// <summary>
        /// True between MenuActivate and MenuDeactivate of menuStrip1. While it is true,
        /// dataGridView1_KeyDown leaves altKeyDown unchanged.
        /// </summary>
        private bool menuOpen = false;
        /// <summary>
        /// Index of the last column header clicked, recorded by
        /// dataGridView1_ColumnHeaderMouseClick. GetSelectedColumnName reads the title of this
        /// column.
        /// </summary>
        public int columnIndex;
        /// <summary>
        /// Worker that OpenDatabase creates on each call to show the import progress dialog while
        /// ReflectDB runs on the calling thread. It is cancelled and disposed after the load.
        /// </summary>
        private BackgroundWorker bgWorker;
        /// <summary>
        /// FrameTable whose DataTable backs the grid. Wrapper-path edits and sorting replace it
        /// with a modified clone instead of changing it in place.
        /// </summary>
        private FrameTable _table;
        /// <summary>
        /// 表示対象となるドキュメントを取得または設定します。
        /// </summary>
        private Documents.Document activeDocument;

        /// <summary>
        /// A right-click that selects a new cell sets this flag and the two fields below.
        /// frameContextMenuStrip_Closed uses them to reselect that cell once the menu closes.
        /// </summary>
        private bool rightClick = false;
        /// <summary>
        /// Set by FrameDataWindow_KeyDown on the wrapper grid. FrameDataWindow_KeyPress reads it to
        /// decide which characters get through.
        /// </summary>
        private bool ctrlPress;
        private int rightSelectedRow;
        private int rightSelectedCell;
        /// <summary>
        /// While false, dataGridView1_CellEnter ignores entering the last grid row in reference
        /// mode.
        /// </summary>
        private bool currentMove;
        private EvvoDex.Template.Authority.AuthorityManagement aManage;
        private EvvoDex.Template.Tools.ToolManager tManager;
        private System.Data.DataTable orgTemp;
        /// <summary>
        /// While true, dataGridView1_CellEnter and wrapperDataGridView_CellEndEdit return without
        /// doing anything.
        /// </summary>
        public bool DuaringOpenFlag;
        /// <summary>
        /// FrameDataWindow_Resize keeps these two flags, and DataWindowOpen uses them to restore a
        /// minimized window to maximized when it was maximized before.
        /// </summary>
        private bool beforMaxSize;
        private bool maxiSizeReturn;
        /// <summary>
        /// menuEditDelete_Click sets this to false before its management-mode check and to true
        /// when a column in use blocks the delete.
        /// </summary>
        private bool delCancel;
        #endregion

        #region イベント機構
        /// <summary>
        /// Backing delegates for the public events. Each add and remove locks this form, so two
        /// threads subscribing at once do not lose a handler.
        /// </summary>
        private EventHandler _dbselectchanged;
        private EventHandler _printdlgopencall;
        private EventHandler _numericmaxsetcall;
        private EventHandler _cleardatabasecall;
        private EventHandler _openDBDlgCall;
        private EventHandler _updateTable;
        /// <summary>
        /// Invoked by bgWorker_RunWorkerCompleted when the progress worker started by OpenDatabase
        /// finishes.
        /// </summary>
        private EventHandler _dbimportEnd;

        /// <summary>
        /// イベントの発生を通知したい人がデリゲートを登録するのに使用  セルが選択された時の処理を行います。
        /// </summary>
        public event EventHandler DataBaseSelectChanged
        {
            add { lock (this) { this._dbselectchanged += value; } }
            remove { lock (this) { this._dbselectchanged -= value; } }
        }

        /// <summary>
        /// 印刷設定ポップアップを表示させる処理を行います。
        /// </summary>
        public event EventHandler PrintDlgOpenCall
        {
            add { lock (this) { this._printdlgopencall += value; } }
            remove { lock (this) { this._printdlgopencall -= value; } }
        }

        /// <summary>
        /// 枚数の加算を行うイベント。
        /// </summary>
        public event EventHandler NumericMaxSetCall
        {
            add { lock (this) { this._numericmaxsetcall += value; } }
            remove { lock (this) { this._numericmaxsetcall -= value; } }
        }

        /// <summary>
        /// DBにクリアを行うイベント。
        /// </summary>
        public event EventHandler ClearDataBaseCall
        {
            add { lock (this) { this._cleardatabasecall += value; } }
            remove { lock (this) { this._cleardatabasecall -= value; } }
        }

        /// <summary>
        /// DB読み込みダイログを開くイベント。
        /// </summary>
        public event EventHandler OpenDatabaseCall
        {
            add { lock (this) { this._openDBDlgCall += value; } }
            remove { lock (this) { this._openDBDlgCall -= value; } }
        }

        /// <summary>
        /// DBの情報の更新を行うときのイベントです
        /// </summary>
        public event EventHandler UpdateTable
        {
            add { lock (this) { this._updateTable += value; } }
            remove { lock (this) { this._updateTable -= value; } }
        }

        /// <summary>
        /// Raised when the background progress worker of OpenDatabase completes.
        /// </summary>
        public event EventHandler DBImportEnd
        {
            add { lock (this) { this._dbimportEnd += value; } }
            remove { lock (this) { this._dbimportEnd -= value; } }
        }

        /// <summary>
        /// Row count of the last loaded table on the LABEL_CREATE_LITE path. ReflectDB sets it and
        /// toolFileNew_Click resets it to 0, and ColmunsRefresh trims the wrapper grid to at most
        /// this many rows.
        /// </summary>
        public int paramCount;

        public bool FileNew
        {
            get { return this.fileNew; }
            set { this.fileNew = value; }
        }
  
        public bool DbNew
        {
            get { return this.dbNew; }
            set { this.dbNew = value; }
        }

        public bool ColmunDelete
        {
            get { return this.colmunDelete; }
            set { this.colmunDelete = value; }
        }

        public bool QueryExecute
        {
            get { return this.queryExecute; }
            set { this.queryExecute = value; }
        }

        public EvvoDex.Template.Printing.CustomSettingInfo PrintInfo
        {
            get { return this.printInfo; }
            set { this.printInfo = value; }
        }

        public Authority.AuthorityManagement AManage
        {
            get { return this.aManage; }
            set { this.aManage = value; }
        }

        #endregion
        #region プロパティ定義
        /// <summary>
        /// ツールマネージャを取得または設定します。
        /// </summary>
        public EvvoDex.Template.Tools.ToolManager TManager
        {
            get { return this.tManager; }
            set { this.tManager = value; }
        }
        /// <summary>
        /// 表示対象となるドキュメントを取得または設定します。
        /// </summary>
        public Documents.Document ActiveDocument
        {
            get { return this.activeDocument; }
            set { this.activeDocument = value; }
        }

        /// <summary>
        /// データベースフルパスを取得または設定します。
        /// </summary>
        public string DbPath
        {
            get { return this.dbPath; }
            set { this.dbPath = value; }
        }

        /// <summary>
        /// データベースフィールドのリストを取得または設定します。
        /// </summary>
        public List<string> ColmunsName
        {
            get { return this.colmunsName; }
            set { this.colmunsName = value; }
        }

        /// <summary>
        /// 元のデータテーブルを取得または設定します。
        /// </summary>
        public System.Data.DataTable OrgTemp
        {
            get { return this.orgTemp; }
            set { orgTemp = value; }
        }

        #region Private Method

        /// <summary>
        /// 列見出しから":"より後ろの列名を取り出して列名リストを作り直すメソッド。
        /// </summary>
        private void RejectColmunHeader()
        {
            #region variables
            string word = ":";
            char[] separators = word.ToCharArray();
            List<string> list = new List<string>();
            #endregion
            #region カラム表示処理
            // Only titles from DataColumnFirstIndex on are kept, so the control-column titles
            // before it drop out of the rebuilt list. With a colon, the trimmed text after the
            // first colon is kept; without one, the whole trimmed title is kept; empty results are
            // dropped. Example: "3:Name" gives "Name", "3:" is dropped, and "Memo" stays "Memo".
            for (int i = ConfigSettings.FrameTable.DataColumnFirstIndex; i < colmunsName.Count; i++)
            {
                string[] subStrs = colmunsName[i].Split(separators);
                if (subStrs.Length >= 2)
                {
                    // IndexOf finds the first colon, so "a:b:c" keeps "b:c" even though Split
                    // produced three parts.
                    int index = this.colmunsName[i].IndexOf(word);
                    if (index >= 0)
                    {
                        int len = this.colmunsName[i].Length - (index + 1);
                        string str = this.colmunsName[i].Substring(index + 1, len).Trim();
                        if (!string.IsNullOrEmpty(str))
                        {
                            list.Add(str);
                        }
                    }
                }
                else
                {
                    string str = subStrs[0].Trim();
                    if (!string.IsNullOrEmpty(str))
                    {
                        list.Add(str);
                    }
                }
            }
            // The list is replaced rather than edited, so code holding the old list reference
            // through ColmunsName still sees the old titles.
            this.colmunsName = list;
            #endregion
        }

        private bool dbOpen;

        public bool BDBOpen
        {
            get { return this.dbOpen; }
            set
            {
                this.dbOpen = value;
                // Setting BDBOpen to true on a grid that has rows but no current cell selects the
                // first data cell of row 0. A grid without rows is left as it is.
                if (value && this.GridView.Rows.Count > 0)
                {
                    if (this.GridView.CurrentCell == null)
                    {
                        SetDefaultCurrentCell();
                    }
                }
            }
        }

        private bool dBInfoExp;
        /// <summary>
        /// Result of the last toolFileSave_Click: true when FileSave wrote the file.
        /// </summary>
        public bool DBInfoExp
        {
            get { return this.dBInfoExp; }
            set { this.dBInfoExp = value; }
        }

        #endregion
        #region イベント定義
        /// <summary>
        /// フレームテキストのリセットを行うためにイベント
        /// </summary>
        private EventHandler _resetframetext;

        /// <summary>
        /// 他のフォームから継承されたテキストのリセットに使用
        /// </summary>
        public event EventHandler ResetFrameText
        {
            add { lock (this) { this._resetframetext += value; } }
            remove { lock (this) { this._resetframetext -= value; } }
        }
        #endregion

        public FrameTable Table
        {
            get { return this._table; }
            set
            {
                // Only a different FrameTable instance rebinds the grid, so assigning the same
                // object does nothing. This is why callers build a clone to force a refresh. The
                // control-column count becomes the grid offset before the new DataTable is bound.
                if (value != this._table)
                {
                    this.GridView.OffsetColumns = ConfigSettings.FrameTable.ControlColumns;
                    this._table = value;
                    this.GridView.Table = this._table.DataTable;
                    if (GridView.CurrentCell == null)
                    {
                        try
                        {
                            // Tries to make the first data cell of row 0 current. On a grid
                            // without rows the exception is swallowed, and no cell is current
                            // afterwards.
                            this.GridView.CurrentCell = this.GridView.Rows[0].Cells[ConfigSettings.FrameTable.DataColumnFirstIndex];
                        }
                        catch{  }
                    }
                    #region 印刷対象列の設定
                    // Columns 0, 1 and 2 are the print-target flag, the row Id and the copy count.
                    // CheckCopyNumDBRecord, MargePrintFromDB and ColmunsRefresh read them by these
                    // positions.
                    this.GridView.Columns[0].HeaderText = "印刷対象";
                    this.GridView.Columns[0].Name = "Target";
                    this.GridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.GridView.Columns[0].Visible = true;
                    #endregion
                    #region ID列の設定
                    this.GridView.Columns[1].HeaderText = "ID";
                    this.GridView.Columns[1].Name = "Id";
                    this.GridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.GridView.Columns[1].Visible = false;
                    #endregion
                    #region 印刷枚数列の設定
                    this.GridView.Columns[2].HeaderText = "印刷部数";
                    this.GridView.Columns[2].Name = "Copies";
                    this.GridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.GridView.Columns[2].Visible = true;
                    #endregion
                    #region 基本列の非表示設定
                    // This loop hides columns 0 to ControlColumns-1, which overrides the Visible
                    // values just set for any of the three columns that fall in that range.
                    for (int i = 0; i < ConfigSettings.FrameTable.ControlColumns; i++)
                    {
                        this.GridView.Columns[i].Visible = false;
                    }
                    #endregion
                }
            }
        }

        public bool DelCancel
        {
            get { return this.delCancel; }
            set { this.delCancel = value; }
        }
        #endregion

        public FrameDataWindow()
        {
            // The designer setup runs first, because every line below uses the controls it
            // creates.
            this.InitializeComponent();

            GridView.ContextMenuStrip = this.frameContextMenuStrip;

            this.dataGridView1.CellParsing += new DataGridViewCellParsingEventHandler(dataGridView1_CellParsing);
            UtilityResource.SetIcon(this);

            // In LABEL_CREATE_LITE, wrapperDataGridView is brought in front and takes user input,
            // while dataGridView1 stays underneath as the data holder with single selection. The
            // edit menu's clipboard and replace items are switched off.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // データ確認画面用グリッドビューの表示
                this.wrapperDataGridView.BringToFront();
                this.wrapperDataGridView.Visible = true;
                this.dataGridView1.MultiSelect = false;

                // データ編集画面の編集メニューを無効化
                SEMenuDisable(false);

                // Undo/Redoの処理(Key Event)
                wrapperDataGridView.KeyDown += new KeyEventHandler(this.FrameDataWindow_KeyDown);
                // Key handlers on the wrapper grid track Ctrl and filter typed characters, and
                // CellEndEdit records each real change for the wrapper undo stack.
                wrapperDataGridView.KeyPress += new KeyPressEventHandler(this.FrameDataWindow_KeyPress);
                wrapperDataGridView.CellEndEdit += new DataGridViewCellEventHandler(wrapperDataGridView_CellEndEdit);

                // Undo and redo stay disabled until SetUndoRedoMenuEnable sees entries in the
                // wrapper lists.
                menuEditUndo.Enabled = false;
                menuEditRedo.Enabled = false;

            }
            //dataGridView1のキーダウン
            this.GridView.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);

            // Right-clicking a cell moves the current cell to the clicked column before the
            // context menu opens.
            this.GridView.CellContextMenuStripNeeded +=new DataGridViewCellContextMenuStripNeededEventHandler(dataGridView1_CellContextMenuStripNeeded);
            // Keeps the window from being shrunk below 120 by 120 pixels.
            this.MinimumSize = new Size(120, 120);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style construction of the menus, the toolbar and both grids. The toolbar, the
        /// Insert menu, and the export and delete items start hidden, and SelectRefrectionDBType
        /// later decides which of them are shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameDataWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditClear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditColumnSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditFind = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportCell = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportRow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolFileNew = new System.Windows.Forms.ToolStripButton();
            this.toolFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolFileSave = new System.Windows.Forms.ToolStripButton();
            this.toolEditUndo = new System.Windows.Forms.ToolStripButton();
            this.toolEditRedo = new System.Windows.Forms.ToolStripButton();
            this.toolEditCut = new System.Windows.Forms.ToolStripButton();
            this.toolEditCopy = new System.Windows.Forms.ToolStripButton();
            this.toolEditPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dataGridView1 = new EvvoDex.Library.Controls.FrameDataGridView();
            this.frameContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuFrameColumnSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFrameCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFrameCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFramePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFrameClear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFrameInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFrameInsertCell = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFrameInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFrameInsertColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFrameDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.wrapperDataGridView = new System.Windows.Forms.DataGridView();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.frameContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wrapperDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(246, 6);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(187, 6);
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(187, 6);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(187, 6);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(187, 6);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(246, 6);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuImport});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(694, 26);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MenuDeactivate += new System.EventHandler(this.menuStrip1_MenuDeactivate);
            this.menuStrip1.MenuActivate += new System.EventHandler(this.menuStrip1_MenuActivate);
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileSave,
            this.menuFileOpen,
            this.toolStripSeparator1,
            this.menuFileNew,
            toolStripSeparator2,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(85, 22);
            this.menuFile.Text = "ファイル(&F)";
            this.menuFile.DropDownOpened += new System.EventHandler(this.menuFile_DropDownOpened);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.Size = new System.Drawing.Size(249, 22);
            this.menuFileSave.Text = "データベースエクスポート(&E)...";
            this.menuFileSave.Visible = false;
            this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.Size = new System.Drawing.Size(249, 22);
            this.menuFileOpen.Text = InnnerDBImportMenu;
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // menuFileNew
            // 
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.Size = new System.Drawing.Size(249, 22);
            this.menuFileNew.Text = "データベース削除(&C)";
            this.menuFileNew.Visible = false;
            this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(249, 22);
            this.menuFileExit.Text = "終了(&X)";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditUndo,
            this.menuEditRedo,
            toolStripSeparator3,
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste,
            this.toolStripSeparator4,
            this.menuEditClear,
            this.menuEditDelete,
            this.toolStripSeparator5,
            this.menuEditColumnSettings,
            this.toolStripSeparator6,
            this.menuEditFind,
            this.menuEditReplace});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(61, 22);
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.DropDownOpened += new System.EventHandler(this.menuEdit_DropDownOpened);
            // 
            // menuEditUndo
            // 
            this.menuEditUndo.Name = "menuEditUndo";
            this.menuEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuEditUndo.Size = new System.Drawing.Size(190, 22);
            this.menuEditUndo.Text = "元に戻す(&U)";
            this.menuEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
            // 
            // menuEditRedo
            // 
            this.menuEditRedo.Name = "menuEditRedo";
            this.menuEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.menuEditRedo.Size = new System.Drawing.Size(190, 22);
            this.menuEditRedo.Text = "やり直し(&R)";
            this.menuEditRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
            // 
            // menuEditCut
            // 
            this.menuEditCut.Image = ((System.Drawing.Image)(resources.GetObject("menuEditCut.Image")));
            this.menuEditCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuEditCut.Name = "menuEditCut";
            this.menuEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.menuEditCut.Size = new System.Drawing.Size(190, 22);
            this.menuEditCut.Text = "切り取り(&T)";
            this.menuEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("menuEditCopy.Image")));
            this.menuEditCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuEditCopy.Size = new System.Drawing.Size(190, 22);
            this.menuEditCopy.Text = "コピー(&C)";
            this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("menuEditPaste.Image")));
            this.menuEditPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.menuEditPaste.Size = new System.Drawing.Size(190, 22);
            this.menuEditPaste.Text = "貼り付け(&P)";
            this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // menuEditClear
            // 
            this.menuEditClear.Name = "menuEditClear";
            this.menuEditClear.Size = new System.Drawing.Size(190, 22);
            this.menuEditClear.Text = "クリア(&A)";
            this.menuEditClear.Click += new System.EventHandler(this.menuEditClear_Click);
            // 
            // menuEditDelete
            // 
            this.menuEditDelete.Name = "menuEditDelete";
            this.menuEditDelete.Size = new System.Drawing.Size(190, 22);
            this.menuEditDelete.Text = "削除(&D)";
            this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            // 
            // menuEditColumnSettings
            // 
            this.menuEditColumnSettings.Name = "menuEditColumnSettings";
            this.menuEditColumnSettings.Size = new System.Drawing.Size(190, 22);
            this.menuEditColumnSettings.Text = "列タイトルの設定(&S)";
            this.menuEditColumnSettings.Click += new System.EventHandler(this.menuEditColumnSettings_Click);
            // 
            // menuEditFind
            // 
            this.menuEditFind.Name = "menuEditFind";
            this.menuEditFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.menuEditFind.Size = new System.Drawing.Size(190, 22);
            this.menuEditFind.Text = "検索(&F)...";
            this.menuEditFind.Click += new System.EventHandler(this.menuEditFind_Click);
            // 
            // menuEditReplace
            // 
            this.menuEditReplace.Name = "menuEditReplace";
            this.menuEditReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.menuEditReplace.Size = new System.Drawing.Size(190, 22);
            this.menuEditReplace.Text = "置換(&E)...";
            this.menuEditReplace.Click += new System.EventHandler(this.menuEditReplace_Click);
            // 
            // menuImport
            // 
            this.menuImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImportCell,
            this.menuImportRow,
            this.menuImportColumn});
            this.menuImport.Name = "menuImport";
            this.menuImport.Size = new System.Drawing.Size(59, 22);
            this.menuImport.Text = "挿入(&I)";
            this.menuImport.Visible = false;
            this.menuImport.DropDownOpened += new System.EventHandler(this.menuImport_DropDownOpened);
            // 
            // menuImportCell
            // 
            this.menuImportCell.Name = "menuImportCell";
            this.menuImportCell.Size = new System.Drawing.Size(129, 22);
            this.menuImportCell.Text = "セル(&E)...";
            this.menuImportCell.Click += new System.EventHandler(this.menuImportCell_Click);
            // 
            // menuImportRow
            // 
            this.menuImportRow.Name = "menuImportRow";
            this.menuImportRow.Size = new System.Drawing.Size(129, 22);
            this.menuImportRow.Text = "行(&R)";
            this.menuImportRow.Click += new System.EventHandler(this.menuImportRow_Click);
            // 
            // menuImportColumn
            // 
            this.menuImportColumn.Name = "menuImportColumn";
            this.menuImportColumn.Size = new System.Drawing.Size(129, 22);
            this.menuImportColumn.Text = "列(&C)";
            this.menuImportColumn.Click += new System.EventHandler(this.menuImportColumn_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolFileNew,
            this.toolFileOpen,
            this.toolFileSave,
            toolStripSeparator7,
            this.toolEditUndo,
            this.toolEditRedo,
            toolStripSeparator8,
            this.toolEditCut,
            this.toolEditCopy,
            this.toolEditPaste});
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(575, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Visible = false;
            // 
            // toolFileNew
            // 
            this.toolFileNew.AutoSize = false;
            this.toolFileNew.Image = ((System.Drawing.Image)(resources.GetObject("toolFileNew.Image")));
            this.toolFileNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFileNew.Name = "toolFileNew";
            this.toolFileNew.Size = new System.Drawing.Size(70, 22);
            this.toolFileNew.Text = "新規";
            this.toolFileNew.Click += new System.EventHandler(this.toolFileNew_Click);
            // 
            // toolFileOpen
            // 
            this.toolFileOpen.AutoSize = false;
            this.toolFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolFileOpen.Image")));
            this.toolFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFileOpen.Name = "toolFileOpen";
            this.toolFileOpen.Size = new System.Drawing.Size(70, 22);
            this.toolFileOpen.Text = "読込み";
            this.toolFileOpen.Click += new System.EventHandler(this.toolFileOpen_Click);
            // 
            // toolFileSave
            // 
            this.toolFileSave.AutoSize = false;
            this.toolFileSave.Image = ((System.Drawing.Image)(resources.GetObject("toolFileSave.Image")));
            this.toolFileSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFileSave.Name = "toolFileSave";
            this.toolFileSave.Size = new System.Drawing.Size(70, 22);
            this.toolFileSave.Text = "保存";
            this.toolFileSave.Click += new System.EventHandler(this.toolFileSave_Click);
            // 
            // toolEditUndo
            // 
            this.toolEditUndo.AutoSize = false;
            this.toolEditUndo.Image = ((System.Drawing.Image)(resources.GetObject("toolEditUndo.Image")));
            this.toolEditUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEditUndo.Name = "toolEditUndo";
            this.toolEditUndo.Size = new System.Drawing.Size(70, 22);
            this.toolEditUndo.Text = "元に戻す";
            this.toolEditUndo.Click += new System.EventHandler(this.toolEditUndo_Click);
            // 
            // toolEditRedo
            // 
            this.toolEditRedo.AutoSize = false;
            this.toolEditRedo.Image = ((System.Drawing.Image)(resources.GetObject("toolEditRedo.Image")));
            this.toolEditRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEditRedo.Name = "toolEditRedo";
            this.toolEditRedo.Size = new System.Drawing.Size(70, 22);
            this.toolEditRedo.Text = "やり直す";
            this.toolEditRedo.Click += new System.EventHandler(this.toolEditRedo_Click);
            // 
            // toolEditCut
            // 
            this.toolEditCut.AutoSize = false;
            this.toolEditCut.Image = ((System.Drawing.Image)(resources.GetObject("toolEditCut.Image")));
            this.toolEditCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEditCut.Name = "toolEditCut";
            this.toolEditCut.Size = new System.Drawing.Size(70, 22);
            this.toolEditCut.Text = "切り取り";
            this.toolEditCut.Click += new System.EventHandler(this.toolEditCut_Click);
            // 
            // toolEditCopy
            // 
            this.toolEditCopy.AutoSize = false;
            this.toolEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolEditCopy.Image")));
            this.toolEditCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEditCopy.Name = "toolEditCopy";
            this.toolEditCopy.Size = new System.Drawing.Size(70, 22);
            this.toolEditCopy.Text = "コピー";
            this.toolEditCopy.Click += new System.EventHandler(this.toolEditCopy_Click);
            // 
            // toolEditPaste
            // 
            this.toolEditPaste.AutoSize = false;
            this.toolEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("toolEditPaste.Image")));
            this.toolEditPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEditPaste.Name = "toolEditPaste";
            this.toolEditPaste.Size = new System.Drawing.Size(70, 22);
            this.toolEditPaste.Text = "貼り付け";
            this.toolEditPaste.Click += new System.EventHandler(this.toolEditPaste_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGridView1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.wrapperDataGridView);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(694, 291);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(694, 317);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.CanSort = true;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.frameContextMenuStrip;
            this.dataGridView1.DataIsModified = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.IsModified = false;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.OffsetColumns = 3;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.Size = new System.Drawing.Size(694, 291);
            this.dataGridView1.SortOrderMode = default(EvvoDex.Library.Controls.SortNumericOrder);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.Table = null;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseDoubleClick);
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.DataGridView1_DefaultValuesNeeded);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            this.dataGridView1.TableChanged += new System.EventHandler(this.dataGridView1_TableChanged);
            this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            this.dataGridView1.ColumnTitleChanged += new EvvoDex.Library.Controls.FrameDataGridView.ColumnTitleChangedEventHandler(this.dataGridView1_ColumnTitleChanged);
            // 
            // frameContextMenuStrip
            // 
            this.frameContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFrameColumnSettings,
            this.toolStripSeparator10,
            this.menuFrameCut,
            this.menuFrameCopy,
            this.menuFramePaste,
            this.toolStripSeparator9,
            this.menuFrameClear,
            this.menuFrameInsert,
            this.menuFrameDelete});
            this.frameContextMenuStrip.Name = "contextMenuStrip1";
            this.frameContextMenuStrip.Size = new System.Drawing.Size(191, 170);
            this.frameContextMenuStrip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.frameContextMenuStrip_Closed);
            this.frameContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.frameContextMenuStrip_ItemClicked);
            this.frameContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.frameContextMenuStrip_Opening);
            // 
            // menuFrameColumnSettings
            // 
            this.menuFrameColumnSettings.Name = "menuFrameColumnSettings";
            this.menuFrameColumnSettings.Size = new System.Drawing.Size(190, 22);
            this.menuFrameColumnSettings.Text = "列タイトルの設定(&S)";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(187, 6);
            // 
            // menuFrameCut
            // 
            this.menuFrameCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuFrameCut.Name = "menuFrameCut";
            this.menuFrameCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.menuFrameCut.Size = new System.Drawing.Size(190, 22);
            this.menuFrameCut.Text = "切り取り(&T)";
            // 
            // menuFrameCopy
            // 
            this.menuFrameCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuFrameCopy.Name = "menuFrameCopy";
            this.menuFrameCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuFrameCopy.Size = new System.Drawing.Size(190, 22);
            this.menuFrameCopy.Text = "コピー(&C)";
            // 
            // menuFramePaste
            // 
            this.menuFramePaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuFramePaste.Name = "menuFramePaste";
            this.menuFramePaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.menuFramePaste.Size = new System.Drawing.Size(190, 22);
            this.menuFramePaste.Text = "貼り付け(&P)";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(187, 6);
            // 
            // menuFrameClear
            // 
            this.menuFrameClear.Name = "menuFrameClear";
            this.menuFrameClear.Size = new System.Drawing.Size(190, 22);
            this.menuFrameClear.Text = "クリア(&A)";
            // 
            // menuFrameInsert
            // 
            this.menuFrameInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFrameInsertCell,
            this.menuFrameInsertRow,
            this.menuFrameInsertColumn});
            this.menuFrameInsert.Name = "menuFrameInsert";
            this.menuFrameInsert.Size = new System.Drawing.Size(190, 22);
            this.menuFrameInsert.Text = "挿入(I)";
            // 
            // menuFrameInsertCell
            // 
            this.menuFrameInsertCell.Name = "menuFrameInsertCell";
            this.menuFrameInsertCell.Size = new System.Drawing.Size(117, 22);
            this.menuFrameInsertCell.Text = "セル(&E)";
            this.menuFrameInsertCell.Click += new System.EventHandler(this.menuFrameInsert_Click);
            // 
            // menuFrameInsertRow
            // 
            this.menuFrameInsertRow.Name = "menuFrameInsertRow";
            this.menuFrameInsertRow.Size = new System.Drawing.Size(117, 22);
            this.menuFrameInsertRow.Text = "行(&R)";
            this.menuFrameInsertRow.Click += new System.EventHandler(this.menuFrameInsert_Click);
            // 
            // menuFrameInsertColumn
            // 
            this.menuFrameInsertColumn.Name = "menuFrameInsertColumn";
            this.menuFrameInsertColumn.Size = new System.Drawing.Size(117, 22);
            this.menuFrameInsertColumn.Text = "列(&L)";
            this.menuFrameInsertColumn.Click += new System.EventHandler(this.menuFrameInsert_Click);
            // 
            // menuFrameDelete
            // 
            this.menuFrameDelete.Name = "menuFrameDelete";
            this.menuFrameDelete.Size = new System.Drawing.Size(190, 22);
            this.menuFrameDelete.Text = "削除(&D)";
            // 
            // wrapperDataGridView
            // 
            this.wrapperDataGridView.AllowUserToAddRows = false;
            this.wrapperDataGridView.AllowUserToDeleteRows = false;
            this.wrapperDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.wrapperDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrapperDataGridView.Location = new System.Drawing.Point(0, 0);
            this.wrapperDataGridView.Name = "wrapperDataGridView";
            this.wrapperDataGridView.RowTemplate.Height = 21;
            this.wrapperDataGridView.Size = new System.Drawing.Size(694, 291);
            this.wrapperDataGridView.TabIndex = 1;
            this.wrapperDataGridView.Visible = false;
            this.wrapperDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.wrapperDataGridView_ColumnHeaderMouseClick);
            this.wrapperDataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.wrapperDataGridView_CellEnter);
            // 
            // FrameDataWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 317);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrameDataWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "データ確認画面";
            this.Deactivate += new System.EventHandler(this.FrameDataWindow_Deactivate);
            this.Shown += new System.EventHandler(this.FrameDataWindow_Shown);
            this.Resize += new System.EventHandler(this.FrameDataWindow_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.frameContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wrapperDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // A right-click on the row header arrives with column -1 and is left alone.
            int colind = e.ColumnIndex;
            if (colind < 0) return;

            // The clicked column becomes current while the current row is kept, or row 0 when no
            // cell is current. Both indexes are remembered for frameContextMenuStrip_Closed.
            if (dataGridView1.CurrentCell == null)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[colind];
            }
            else
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[colind];
            }
            rightSelectedRow = dataGridView1.CurrentCell.RowIndex;
            rightSelectedCell = colind;
        }

        private void wrapperDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits that finish while DuaringOpenFlag is set are neither recorded nor published.
            if (!this.DuaringOpenFlag)
            {
                DataGridView dataGridView = (DataGridView)sender;
                string inputData = string.Empty;
                int rowPlacement = 0;
                try
                {
                    // The old value comes from dtBackUp at the same grid position, and the stable
                    // row number comes from hidden column 1. If either read fails, for example on
                    // a row missing from the backup or an empty Id cell, the edit is silently not
                    // recorded.
                    inputData = this.dtBackUp.Rows[e.RowIndex].ItemArray[e.ColumnIndex].ToString();
                    rowPlacement = int.Parse(this.wrapperDataGridView.Rows[e.RowIndex].Cells[1].Value.ToString());
                }
                catch
                {
                    return;
                }

                // Only a real change is recorded. The old text goes onto the undo stack under the
                // stable row number, which also empties the redo stack.
                if (inputData != this.wrapperDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                {
                    int columnIndex = e.ColumnIndex;
                    WrapperAddUndo(inputData, rowPlacement, columnIndex);
                    SetUndoRedoMenuEnable();

                    // The backup gets the new value first, so the next edit of this cell is
                    // compared with what the user just entered.
                    dtBackUp.Rows[e.RowIndex][e.ColumnIndex] = wrapperDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    try
                    {
                        // The table is changed through a clone that is then swapped in. If cloning
                        // or writing fails, an error is shown and the row is not republished,
                        // although the undo entry and backup are already updated.
                        FrameTable newTable = this._table.Clone();
                        newTable.DataTable.Rows[e.RowIndex][e.ColumnIndex] = wrapperDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        this._table = newTable;
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show(EvvoDex.Template.Properties.Resources.Message_CloneError, EvvoDex.Template.Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Copies the edited row into Commands.dbTable and tells frame-text listeners,
                    // so the layout shows the new value.
                    this.SetCurrentTable(e.RowIndex);
                    if (_resetframetext != null)
                    {
                        _resetframetext(null, EventArgs.Empty);
                    }
                }
            }
        }

        void WrapperAddUndo(string inputData, int rowIndex, int columnIndex)
        {
            // Pushes an entry onto undoList. Any new edit empties redoList, so redo is only
            // possible directly after one or more undos.
            StrWrapperData unDo = new StrWrapperData();

            unDo.columnIndex = columnIndex;
            unDo.rowIndex = rowIndex;
            unDo.data = inputData;

            undoList.Add(unDo);
            if (redoList.Count > 0)
            {
                redoList.Clear();
            }
        }

        /// <summary>
        /// キー操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // In reference mode the Delete key clears the selected cells through the grid's Clear.
            // Listeners are then told, and the current row is republished.
            if (UserSettings.Current.ReferenceDBSetting && e.KeyValue == (int)Keys.Delete)
            {
                dataGridView1.Clear();
                if (_resetframetext != null)
                {
                    _resetframetext(null, EventArgs.Empty);
                }

                SetCurrentCellEnter(false);
            }
            // While a menu is open, key events do not change altKeyDown.
            if (!menuOpen)
            {
                // KeyData XOR KeyCode leaves only the modifier bits, so altKeyDown is true only
                // when Alt is the sole modifier. Example: Alt+F gives Keys.Alt and sets it, while
                // Ctrl+Alt+F does not.
                if ((e.KeyData ^ e.KeyCode) == Keys.Alt)
                {
                    altKeyDown = true;
                }
                else
                {
                    altKeyDown = false;
                }
            }

            // Edit menu states are refreshed after every key, because the selection may have
            // changed.
            EditMenueEableDisable();
        }

        /// <summary>
        /// Cellの編集中の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGridView1_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Each parse subscribes Application_Idle once more. The handler removes itself only in
            // reference mode, after running once.
            System.Windows.Forms.Application.Idle += new EventHandler(Application_Idle);
        }

        /// <summary>
        /// キー入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Application_Idle(object sender, EventArgs e)
        {
            try
            {
                if (UserSettings.Current.ReferenceDBSetting)
                {
                    Application.Idle -= new EventHandler(Application_Idle);

                    // データベースの最終行にセルがある場合は、
                    // 1つ上にフォーカスを移動し元に戻す（行追加用）
                    if (this.dataGridView1.CurrentCell != null)
                    {
                        // When the edit happened on the last grid row, the current cell moves up
                        // one row and back. The second call reads the updated CurrentCell, so
                        // focus ends on the row where it started.
                        if (this.dataGridView1.CurrentCell.RowIndex == dataGridView1.Rows.Count - 1)
                        {
                            this.SetCurrentCell(this.dataGridView1.CurrentCell.RowIndex - 1);
                            this.SetCurrentCell(this.dataGridView1.CurrentCell.RowIndex + 1);
                        }
                    }
                }
            }
            catch { }
        }

        private void SEMenuDisable(bool state)
        {
            // Sets cut, copy, paste and replace in the Edit menu together. The constructor passes
            // false in LABEL_CREATE_LITE.
            this.menuEditCut.Enabled = state;
            this.menuEditCopy.Enabled = state;
            menuEditPaste.Enabled = state;
            menuEditReplace.Enabled = state;
        }

        /// <summary>
        /// 指定のイベントを再起動させる
        /// </summary>
        internal void AttachEvent()
        {
            // Detach and attach calls nest: each DetachEvent raises the count and sets eventStop,
            // and eventStop only clears when the count is back at 0. Example: two DetachEvent
            // calls and one AttachEvent leave the count at 1 with events still stopped. An extra
            // AttachEvent is clamped to 0.
            detachCount--;
            if (detachCount < 1)
            {
                detachCount = 0;
                this.eventStop = false;
            }
        }

        private int detachCount;

        /// <summary>
        /// 宣言したイベントを停止させるもの
        /// </summary>
        internal void DetachEvent()  
        {
            // Pair every call with AttachEvent in a finally block, as
            // dataGridView1_CellValueChanged does. Otherwise eventStop stays true and value
            // changes are no longer handled.
            this.eventStop = true;
            this.detachCount += 1;
        }

        private void FrameDataWindow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // While ctrlPress is false, every character sent to the wrapper grid's KeyPress is
            // marked handled. With ctrlPress set, only 'F' and 'O' are let through.
            if (!this.ctrlPress)
            {
                e.Handled = true;
                return;
            }

            if ((!this.ctrlPress) || (e.KeyChar != 'F'))
            {
                if ((this.ctrlPress) && (e.KeyChar == 'O')) { }
                else
                    e.Handled = true;
            }
        }

        /// <summary>
        /// ConTrolKeyが押されているかを調べる（制御文字禁止用）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrameDataWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // ctrlPress follows the key code of each KeyDown on the wrapper grid. It is true only
            // when that code equals Keys.Control, and any other key code sets it back to false.
            if (e.KeyCode == Keys.Control)
            {
                this.ctrlPress = true;
            }
            else
            {
                this.ctrlPress = false;
            }
        }

        private void SetUndoRedoMenuEnable()
        {
            // The undo and redo items follow whether their wrapper lists have entries. Only the
            // wrapper path calls this.
            this.menuEditUndo.Enabled = undoList.Count > 0;
            this.menuEditRedo.Enabled = redoList.Count > 0;
        }

        /// <summary>
        /// 最後の操作を取り消します。
        /// </summary>
        public void toolEditUndo_Click(object sender, EventArgs e)
        {
            // Outside LABEL_CREATE_LITE the grid's own undo runs. In LABEL_CREATE_LITE the wrapper
            // stack is used and the menu items are refreshed. Listeners are told in both cases.
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this.dataGridView1.Undo();
            }
            else
            {
                WrapperUndo();
                SetUndoRedoMenuEnable();
            }
            
            //データグリッドのセル内文字列の操作時に
            //DB編集画面の文字列も変更するようにした
            if (_resetframetext != null)
            {
                _resetframetext(null, EventArgs.Empty);
            }
        }

        private void WrapperUndo()
        {
            // The wrapper grid's DataSource is the main grid's table, bound by ColmunsRefresh. The
            // top undo entry is read here but not removed yet.
            DataTable dt = (DataTable)(this.wrapperDataGridView.DataSource);
            StrWrapperData unDo = GetUndoData();

            // Returns early for the default entry that GetUndoData yields on an empty list: blank
            // data with column and row both below 3. The single & operator evaluates all three
            // tests.
            if ((string.IsNullOrEmpty(unDo.data)) & (unDo.columnIndex < 3) & (unDo.rowIndex < 3))
                return;

            DataRow dr = null;
            try
            {
                // dt.Rows is indexed by the stable row number. The text currently at that place
                // becomes the redo entry, and the undo entry is removed only after that succeeds;
                // on an exception, WrapperUndo returns before either list changes.
                dr = dt.Rows[unDo.rowIndex];

                StrWrapperData reDo;
                reDo.columnIndex = unDo.columnIndex;
                reDo.data = dr[unDo.columnIndex].ToString();
                reDo.rowIndex = unDo.rowIndex;
                
                redoList.Add(reDo);                
                this.undoList.Remove(unDo);
            }
            catch
            {
                return;
            }

            int index = 0;
            bool res = false;
            // The display row is found by matching hidden column 1, because the display order can
            // differ from the stored row number. index stays 0 when the search throws.
            res = SearchPrintID(unDo, ref index);
            if (res)
            {
                this.wrapperDataGridView.Rows[index].Cells[unDo.columnIndex].Value = unDo.data;
                try
                {
                    // Writes the restored value into dtBackUp and a clone of the table. Failures
                    // here are ignored, and the grid cell keeps the restored text.
                    StoreWrapperCell(index, unDo.columnIndex);
                }
                catch { }
            }
            try
            {
                // The restored cell is selected and CellEnter is replayed, so the change is
                // published like a normal selection. Any failure, such as a bad index, is
                // swallowed.
                System.Windows.Forms.DataGridViewCellEventArgs e2 = new DataGridViewCellEventArgs(unDo.columnIndex, index);
                wrapperDataGridView.Rows[e2.RowIndex].Cells[e2.ColumnIndex].Selected = true;
                wrapperDataGridView_CellEnter(wrapperDataGridView, e2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// An undone or redone cell value goes to dtBackUp and to a clone of the table, as an edit
        /// does in wrapperDataGridView_CellEndEdit.
        /// </summary>
        private void StoreWrapperCell(int rowIndex, int columnIndex)
        {
            object value = this.wrapperDataGridView.Rows[rowIndex].Cells[columnIndex].Value;
            dtBackUp.Rows[rowIndex][columnIndex] = value;
            FrameTable newTable = this._table.Clone();
            newTable.DataTable.Rows[rowIndex][columnIndex] = value;
            this._table = newTable;
        }

        private bool SearchPrintID(StrWrapperData data, ref int rowIndex )
        {
            // Linear scan of hidden column 1 for data.rowIndex. Returns false when no row matches,
            // with rowIndex equal to Rows.Count, or when a cell fails to parse, with rowIndex left
            // at that row.
            bool res = false;
            try
            {
                rowIndex = 0;
                while (rowIndex < wrapperDataGridView.Rows.Count)
                {
                    if (int.Parse(wrapperDataGridView.Rows[rowIndex].Cells[1].Value.ToString()) == data.rowIndex)
                    {
                        res = true;
                        break;
                    }
                    rowIndex++;
                }
            }
            catch { }
            return res;
        }

        private StrWrapperData GetUndoData()
        {
            // Peek only, nothing is removed. An empty list gives a default entry (row 0, column 0,
            // null data), which WrapperUndo treats as nothing to do.
            StrWrapperData di;
            if (undoList.Count > 0)
            {
                di = undoList[undoList.Count - 1];
            }
            else
            {
                di = new StrWrapperData();
            }
            return di;
        }
        private StrWrapperData GetRedoData()
        {
            // Peek only, like GetUndoData. An empty list gives the default entry that
            // WrapperRedo's first test returns on.
            StrWrapperData di;
            if (redoList.Count > 0)
            {
                di = redoList[redoList.Count - 1];
            }
            else
            {
                di = new StrWrapperData();
            }
            return di;
        }
        /// <summary>
        /// 取り消しとった操作をやり直します。
        /// </summary>
        public void toolEditRedo_Click(object sender, EventArgs e)
        {
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // ColmunDelete is held true only while the grid's Redo runs.
                ColmunDelete = true;
                this.dataGridView1.Redo();
                ColmunDelete = false;
            }
            else
            {
                WrapperRedo();
            }
            
            //データグリッドのセル内文字列の操作時に
            //DB編集画面の文字列も変更するようにした
            if (_resetframetext != null)
            {
                _resetframetext(null, EventArgs.Empty);
            }
        }

        private void WrapperRedo()
        {
            // Mirror of WrapperUndo: the current cell text becomes the new undo entry, and the
            // redo text is written back. The finally block removes the redo entry and refreshes
            // the menus however the try ends, and it pushes the undo entry unless an exception set
            // error.
            bool error = false;
            StrWrapperData reDo = GetRedoData();
            StrWrapperData unDo = new StrWrapperData();
            try
            {                              
                if ((string.IsNullOrEmpty(reDo.data)) & (reDo.columnIndex < 3) & (reDo.rowIndex < 3))
                    return;

                try
                {
                    DataTable dt = (DataTable)wrapperDataGridView.DataSource;
                    DataRow dr = null;

                    // The stored row number indexes the bound table directly, in the same way as
                    // in WrapperUndo.
                    dr = dt.Rows[reDo.rowIndex];

                    unDo.columnIndex = reDo.columnIndex;
                    unDo.data = dr[reDo.columnIndex].ToString();
                    unDo.rowIndex = reDo.rowIndex;

                    int index = 0;
                    bool res = false;
                    res = SearchPrintID(reDo, ref index);
                    if (res)
                    {
                        this.wrapperDataGridView.Rows[index].Cells[reDo.columnIndex].Value = reDo.data;
                        StoreWrapperCell(index, reDo.columnIndex);
                    }

                    // Selects the restored cell and replays CellEnter so the redone value is
                    // published. A failure anywhere in this block sets error, so no undo entry is
                    // pushed.
                    System.Windows.Forms.DataGridViewCellEventArgs e2 = new DataGridViewCellEventArgs(reDo.columnIndex, index);
                    wrapperDataGridView.Rows[e2.RowIndex].Cells[e2.ColumnIndex].Selected = true;
                    wrapperDataGridView_CellEnter(wrapperDataGridView, e2);
                }
                catch { error = true; }
            
            }
            finally
            {
                if (!error)
                {
                    //add undo list
                    undoList.Add(unDo);
                } 
                //execute redo
                redoList.Remove(reDo); 
                SetUndoRedoMenuEnable();
            }
        }

        /// <summary>
        /// 選択したフレームテキストデータをコピーします。
        /// </summary>
        public void toolEditCopy_Click(object sender, EventArgs e)
        {
            // Copying is only offered in reference mode and never on the LABEL_CREATE_LITE path.
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (UserSettings.Current.ReferenceDBSetting)
                    this.dataGridView1.Copy();
            }
        }        

        /// <summary>
        /// クリップボード内のデータを貼り付けます。
        /// </summary>
        public void toolEditPaste_Click(object sender, EventArgs e)
        {
            // Exceptions from pasting, and from the listeners notified afterwards, are swallowed.
            try
            {
                if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    if (UserSettings.Current.ReferenceDBSetting)
                        this.dataGridView1.Paste();
                }
                //データグリッドのセル内文字列の操作時に
                //DB編集画面の文字列も変更するようにした
                if (_resetframetext != null)
                {
                    _resetframetext(null, EventArgs.Empty);
                }
            }
            catch { }
        }

        /// <summary>
        /// 選択したフレームテキストデータを切り取りを行います。
        /// </summary>
        public void toolEditCut_Click(object sender, EventArgs e)
        {
            // Cut also needs reference mode outside LABEL_CREATE_LITE. Afterwards listeners are
            // told and the current row is republished, because its values may have changed.
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE && UserSettings.Current.ReferenceDBSetting)
            {
                this.dataGridView1.Cut();
                //データグリッドのセル内文字列の操作時に
                //DB編集画面の文字列も変更するようにした
                if (_resetframetext != null)
                {
                    _resetframetext(null, EventArgs.Empty);
                }
                SetCurrentCellEnter(false);
            }
        }

        /// <summary>
        /// 新規フレームテキストを作成します。
        /// </summary>
        public void toolFileNew_Click(object sender, EventArgs e)
        {
            // In reference mode the user is first offered a save. A cancel or a failed save sets
            // DbNew to false and keeps the data. Otherwise the grid is emptied and marked
            // unmodified; in LABEL_CREATE_LITE, paramCount is reset so ColmunsRefresh keeps no
            // rows.
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (UserSettings.Current.ReferenceDBSetting)
                {
                    if (!this.CheckDataSave())
                    {
                        DbNew = false;
                        return;
                    }
                }
                this.dataGridView1.FileNew();
                this.dataGridView1.IsModified = false;
            }
            else
            {
                this.dataGridView1.FileNew();
                this.paramCount = 0;
            }
        }

        /// <summary>
        /// フレームテキストデータのクリアを行います。
        /// </summary>
        public void menuEditClear_Click(object sender, EventArgs e)
        {
            // Clearing changes cell values, so listeners are told and the current row is
            // republished.
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this.dataGridView1.Clear();
                //データグリッドのセル内文字列の操作時に
                //DB編集画面の文字列も変更するようにした
                if (_resetframetext != null)
                {
                    _resetframetext(null, EventArgs.Empty);
                }

                SetCurrentCellEnter(false);
            }
        }

        /// <summary>
        /// 選択範囲の削除を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void menuEditDelete_Click(object sender, EventArgs e)
        {
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                //管理モードDB削除の防止処理
                if((Program.pType == PRODUCT_TYPE.CARD_SE) && 
                    (ActiveDocument.Authority.ManagementMode && this.dataGridView1.Columns.GetColumnCount(DataGridViewElementStates.Selected) > 0))
                {
                    // For CARD_SE in management mode with a column selected, a column that AManage
                    // reports as in use blocks the delete. DelCancel stays true afterwards so
                    // callers can see that the delete was refused.
                    DelCancel = false;
                    string columnName = GetSelectedColumnName();
                    if ( AManage.ColumnUsingCheck( columnName ) )
                    {
                        MessageBox.Show("管理モードにて設定されている項目は削除できません。\r\n" +
                                        "設定変更後処理を行ってください。", "警告", MessageBoxButtons.OK,
                                         MessageBoxIcon.Exclamation);
                        DelCancel = true;
                        return;
                    }
                }
                // colmunDelete is set before the grid deletes and is not reset in this method.
                colmunDelete = true;
                this.dataGridView1.Delete();
                //データグリッドのセル内文字列の操作時に
                //DB編集画面の文字列も変更するようにした
                if (_resetframetext != null)
                {
                    _resetframetext(null, EventArgs.Empty);
                }

                SetCurrentCellEnter(false);
            }
        }

        /// <summary>
        /// 選択した列の名前を取得し返します
        /// </summary>
        /// <returns></returns>
        private string GetSelectedColumnName()
        {
            // Title of the column last clicked in the header, taken after the first colon and
            // trimmed. Unlike RejectColmunHeader, it returns empty when there is no colon or
            // nothing follows it. Example: "2:Name" gives "Name", while "Name" gives an empty
            // string.
            string str = this.dataGridView1.Columns[this.columnIndex].HeaderText;

            string word = ":";
            char[] separators = word.ToCharArray();

            string[] strs = str.Split(separators);
            if (strs.Length >= 2)
            {
                int index = str.IndexOf(word);
                if (index >= 0)
                {
                    int len = str.Length - (index + 1);
                    string check = str.Substring(index + 1, len).Trim();
                    if (!string.IsNullOrEmpty(check))
                    {
                        return check;
                    }
                }
                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// フレームテキストデータの保存を行います。
        /// </summary>
        public void toolFileSave_Click(object sender, EventArgs e)
        {
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // DBInfoExp records whether the export wrote a file, and IsModified is cleared
                // only then.
                this.DBInfoExp = FileSave();
                if (this.DBInfoExp)
                {
                    this.dataGridView1.IsModified = false;
                }
            }
        }
        /// <summary>
        /// フレームテキストデータの読み込みを行います
        /// </summary>
        public void toolFileOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // On success the grid is marked modified and BDBOpen is set. OpenDatabase throws
                // when SetDBParam fails, for example when the user cancels the sheet dialog. That
                // lands in the catch, which sets BDBOpen false and, for CARD_SE, clears
                // aManage.InitialWait.
                if (OpenDatabase())
                {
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
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    aManage.InitialWait = false;
                }
                return;
            }
        }

        /// <summary>
        /// ドキュメントパラメータの情報からDBの再登録を行います。
        /// </summary>
        /// <returns></returns>
        public bool ReRegistrationDB()
        {
            bool result = true;
            string path = string.Empty;
            // The relative path wins and is resolved against the document's own path. The resolved
            // full path is then written back into FrameDataRelativePath. Without either path
            // stored on the document, the method returns false.
            if (this.ActiveDocument != null)
            {
                if (this.ActiveDocument.FrameDataRelativePath != string.Empty)
                {
                    this.DbPath = path = Documents.Files.ChangeFullPath(this.ActiveDocument.FrameDataRelativePath, this.ActiveDocument.PathName);
                    this.ActiveDocument.FrameDataRelativePath = this.DbPath;
                }
                else if (this.ActiveDocument.FrameDataFullPath != string.Empty)
                {
                    this.DbPath = path = this.ActiveDocument.FrameDataFullPath;
                }
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
            }

            bool errorCheck = true;
            // bReLoad true makes Excel and Access files reuse the document's saved FrameSheetName
            // instead of asking for a sheet.
            DataFileParam param = SetDBParam(path, ref errorCheck, true);
            if (!errorCheck)
                return false;
            // Access対応
            param = MakeTempFolderForAccess(param);
            // The chosen table or sheet name is stored on the document, so a later
            // ReRegistrationDB reopens the same sheet.
            if (this.ActiveDocument != null)
            {
                this.ActiveDocument.FrameSheetName = param.tableName;
            }
            this.ReflectDB(ref result, ref param);
            return result;
        }

        private static DataFileParam MakeTempFolderForAccess(DataFileParam param)
        {
            // Points image extraction at the temporary image folder and empties that folder first,
            // so images from an earlier load do not remain. Both load paths call this for every
            // file type.
            param.imageFolderPath = Folder.TemporaryImageFolderPath;
            Folder.ClearTemporaryImageFolder();
            return param;
        }

        private void ReflectDB(ref bool res, ref DataFileParam param)
        {
            // Loads param into the grid's table. Failures restore the previous contents, and res
            // is false only on that path.
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            DataTable origDt = null;
            List<DataRow> rList = new List<DataRow>(); ;
            try
            {
                // The copy is taken before FileNew(false) empties the grid. It is the only way
                // back when loading fails.
                origDt = this.dataGridView1.Table.Copy();

                this.dataGridView1.FileNew(false);

                // 読み込む前にデータベースのカラムをリセットする
                if (param.dataTable != null)
                {
                    // param.dataTable is the grid's own table, set by SetDBParam. Its rows are
                    // cleared, and if the grid had columns their captions are blanked, so only
                    // titles read from the new file remain for ColmunsNameList.
                    param.dataTable.Rows.Clear();
                    if (this.dataGridView1.Table.Columns.Count != 0)
                    {
                        for (int i = 0; i < param.dataTable.Columns.Count; i++)
                        {
                            param.dataTable.Columns[i].Caption = string.Empty;
                        }
                    }
                }
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    // CellEnter is unhooked during Load so each row added while loading does not
                    // publish a selection. The handler is re-added whether or not Load succeeds.
                    this.wrapperDataGridView.CellEnter -= new DataGridViewCellEventHandler(wrapperDataGridView_CellEnter);
                    try
                    {
                        EvvoDex.Library.Database.DataFiles.Load(param);
                    }
                    finally
                    {
                        this.wrapperDataGridView.CellEnter += new DataGridViewCellEventHandler(wrapperDataGridView_CellEnter);
                    }
                }
                else
                {
                    EvvoDex.Library.Database.DataFiles.Load(param);
                }
                // Rebuilds colmunsName from the captions the load produced, skipping empty ones.
                ColmunsNameList(param);

                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    // paramCount keeps the loaded row count so ColmunsRefresh can trim the wrapper
                    // grid to it.
                    this.paramCount = param.dataTable.Rows.Count;
                }

                this.dataGridView1.ResetDataTable();
                // Duplicate titles get numbered only for files that are not Excel (.xls or .xlsx).
                if ( !(Path.GetExtension(DbPath).Trim().ToLower() == ".xls") &&
                    !(Path.GetExtension(DbPath).Trim().ToLower() == ".xlsx"))//excelか
                {
                    this.AdjustColumnName();
                }

                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    this.ColmunsRefresh();
                }

            }
            catch (Exception)
            {
                // Commands.dbImportClose and thEndMessage are shared fields. They are set to the
                // closed state and the load-error text before the old table is restored.
                Commands.dbImportClose = true;
                Commands.thEndMessage = Properties.Resources.DatabaseLoadError;
                res = false;
                if (origDt != null)
                {
                    try
                    {
                        // Restoring goes through a cloned FrameTable, so the Table setter sees a
                        // new instance and rebinds the grid. UpdateTable listeners are then told.
                        FrameTable newTable = this.Table.Clone();
                        newTable.DataTable = origDt;
                        this.Table = newTable;
                        _updateTable(null, null);
                    }
                    catch
                    {
                        // If even the restore fails, an error is shown and the method returns
                        // before the grid's ResetDataTable below. The finally block still runs.
                        FrameTable newTable = this.Table;
                        System.Windows.Forms.MessageBox.Show(EvvoDex.Template.Properties.Resources.Message_CloneError, EvvoDex.Template.Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                this.dataGridView1.ResetDataTable();
            }
            finally
            {
                // The cursor is restored and the copy is disposed on every path, including the
                // early return above.
                Cursor.Current = saveCursor;
                if (origDt != null) origDt.Dispose();
            }

        }


        /// <summary>
        /// 重複したカラム名に連番を付けてリネームを行う
        /// </summary>
        private void AdjustColumnName()
        {
            // Every later repeat of a title gets a running number, and the first occurrence keeps
            // its name. Example: [A, B, A, A] becomes [A, B, A1, A2]. The grid titles are
            // rewritten only if something was renamed.
            bool reset = false;
            for (int ii = 0; ii < colmunsName.Count; ii++)
            {
                int plusNum = 1;
                int index = colmunsName.IndexOf(colmunsName[ii]);
                while (index != -1)
                {
                    index = colmunsName.IndexOf(colmunsName[ii], index + 1);
                    if (index == -1) break;
                    colmunsName[index] += plusNum.ToString();
                    plusNum++;    
                    reset = true;
                }
            }

            if (reset)
            {
                ResetDBColumns();
            }
        }

        private void ResetDBColumns()
        {
            // List position ii maps to grid column ii + DataColumnFirstIndex, so the list has to
            // hold exactly the data columns, in grid order.
            for (int ii = 0; ii < colmunsName.Count; ii++)
            {
                this.dataGridView1.SetColumnText(ii + ConfigSettings.FrameTable.DataColumnFirstIndex, colmunsName[ii]);
            }
        }

        /// <summary>
        /// ファイルを開く処理
        /// </summary>
        /// <returns></returns>
        private bool OpenDatabase()
        {
            bool res = true;

            //選択したドキュメントにパスを設定
            string path = this.ActiveDocument.FrameDataFullPath = ActiveDocument.ExternalDatabase.DatabaseName;

            bool error = true;

            // bReLoad false shows the sheet picker for Excel and Access. A cancel, a blank choice
            // or an unreadable file makes error false, and the exception below is caught by
            // toolFileOpen_Click.
            DataFileParam param = SetDBParam(path, ref error, false);
            if (!error)
                throw new Exception();

            // The tool manager's current grid index is reset to 0 before loading.
            SetDBCurrent((int)DB_OPEN_TYPE.NEW);
            this.DbPath = path;

            // Access対応
            param = MakeTempFolderForAccess(param);
            if (this.ActiveDocument != null)
            {
                this.ActiveDocument.FrameSheetName = param.tableName;
            }

            // The shared close flag is false while the load runs, and it is set back to true once
            // ReflectDB returns, whether or not the load succeeded.
            EvvoDex.Template.Common.AppShareCommand.dbImportClose = false;

            // The worker's DoWork shows the progress dialog through ImportProgressView, while
            // ReflectDB below runs on the calling thread. Completion raises DBImportEnd.
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.WorkerReportsProgress = true;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorkder_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

            bgWorker.RunWorkerAsync();

            // update ComboBox
            if (_resetframetext != null)
            {
                // Frame-text listeners are told before the load starts, with null event arguments.
                _resetframetext(null, null);
            }

            this.ReflectDB(ref res, ref param);

            EvvoDex.Template.Common.AppShareCommand.dbImportClose = true;
            
            if (bgWorker != null)
            {
                try
                {
                    // The worker is asked to cancel and is disposed. Any exception from either
                    // call is ignored.
                    bgWorker.CancelAsync();
                    bgWorker.Dispose();
                }
                catch { }
            }

            //Master DB　Reload
            if (Program.pType == PRODUCT_TYPE.CARD_SE && aManage.InitialWait == true)
            {
                aManage.ClearManagement();
            }

            // The data is marked modified even when ReflectDB reported failure through res.
            this.DataIsModified = true;

            return res;
        }

        void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this._dbimportEnd(null, null);
        }

        void bgWorkder_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and blocks it until the progress dialog closes.
            ImportProgressView();
        }

        public void SetDBCurrent(int current)
        {
            // Nothing happens when no tool manager has been set.
            if (this.TManager != null)
            {
                this.TManager.GridCurrentIndex = current;
            }
        }

        private void ColmunsNameList(DataFileParam param)
        {
            // Rebuilds the title list from the loaded table's captions. Columns with empty
            // captions are skipped, so list positions no longer match table column positions when
            // a caption is missing.
            DataTable dt = param.dataTable;
            this.colmunsName.Clear();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string str = dt.Columns[i].Caption;
                if (!string.IsNullOrEmpty(str))
                {
                    this.colmunsName.Add(str);
                }
            }
        }

        internal void ColmunsNameList()
        {
            // Rebuilds the list from every grid header, then RejectColmunHeader strips the
            // prefixes and drops the control columns before DataColumnFirstIndex.
            this.colmunsName.Clear();
            for (int i = 0; i < dataGridView1.ColumnCount; i++)
            {
                this.colmunsName.Add(this.dataGridView1.Columns[i].HeaderText);
            }
            RejectColmunHeader();
        }

        /// <summary>
        /// DataFileParamの情報を作成して返す
        /// </summary>
        /// <param name="pathName">データベースファイルパス</param>
        /// <param name="result">エラーフラグ</param>
        /// <param name="bReLoad">再読込フラグ</param>
        /// <returns></returns>
        private DataFileParam SetDBParam(string pathName, ref bool result, bool bReLoad)
        {
            // result is only ever set to false here, so callers pass true and check it afterwards.
            // The returned param is used only when result is still true.
            DataFileParam param = new DataFileParam();

            // 共通設定
            param.pathName = pathName;
            // The grid's existing table is the load target, so the load fills the table the grid
            // is already bound to.
            param.dataTable = this.dataGridView1.Table;    //既に作成されているデータグリッドのテーブル
            // デフォルトCSVファイルは、ｶﾝﾏ(,)区切り
            param.separater = ',';

            //オプション
            if (Path.GetExtension(pathName).ToLower() == Properties.Resources.TextExtention)
            {
                // Files with the text extension are tab-separated, and everything else uses the
                // comma set just above.
                param.separater = '\t';
            }

            // DBのカラムから何番目からをデータとして扱うのかのパラメータ
            param.offsetColumns = ConfigSettings.FrameTable.DataColumnFirstIndex;

            // Excel or Access専用設定
            if ((Path.GetExtension(pathName).ToLower() == Properties.Resources.ExcelExtention) ||
                (Path.GetExtension(pathName).ToLower() == Properties.Resources.Excel2Extention) ||
                (Path.GetExtension(pathName).ToLower() == Properties.Resources.AccessExtention) ||
                (Path.GetExtension(pathName).ToLower() == Properties.Resources.Access2Extention))
            {
                List<string> dBTableList = new List<string>();      //テーブルリスト
                try
                {
                    // For Excel and Access, the table or sheet list is read first. A read failure
                    // shows a warning and fails without opening a dialog.
                    EvvoDex.Library.Database.DataFiles.GetDBTableList(dBTableList, param);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.Message_CannotReadFile, Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    result = false;
                    return param;
                }


                // テーブル、シートを選択する
                SelectDBTableForm f = new SelectDBTableForm();
                //現在選択可能となっているシート名のテーブルリストを受け渡し
                f.tableList = dBTableList;
                DialogResult ans;
                // A first open asks the user to choose a sheet, and a reload reuses the document's
                // saved FrameSheetName. Cancelling or choosing nothing fails.
                if (!bReLoad)
                {
                    ans = f.ShowDialog();
                    if (ans != DialogResult.OK)
                    {
                        result = false;
                        return param;
                    }
                    //何も選択されていないとき
                    if (f.TableName == string.Empty)
                    {
                        result = false;
                        return param;
                    }
                    param.tableName = f.TableName;
                }
                else
                {
                    param.tableName = this.ActiveDocument.FrameSheetName;
                }
            }
            return param;
        }
        /// <summary>
        /// パス列を相対パスに変更する。
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        /// <returns>相対パス</returns>
        public string ChangeRelativePath(string fullPath)
        {
            // Returns null when the document has no path, and an empty string when the URIs cannot
            // be built.
            if (this.ActiveDocument.PathName == string.Empty)
            {
                return null;
            }
            string baseDir = this.ActiveDocument.PathName;

            string result = string.Empty;
            try
            {
                System.Uri baseUri = new Uri(baseDir);
                System.Uri absoluteUri = new Uri(baseUri, fullPath);
                // Relative to the document's folder. Example: base C:\docs\a.lbl and
                // C:\docs\data\x.csv give data\x.csv. UnescapeDataString turns escaped characters
                // such as %20 back, and keeps a plus sign, before the slashes become path separators.
                result = baseUri.MakeRelativeUri(absoluteUri).ToString();
                result = Uri.UnescapeDataString(result).Replace('/', Path.DirectorySeparatorChar);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// ファイルを保存する
        /// </summary>
        /// <returns></returns>
        private bool FileSave()
        {
            // Asks for a target file, then saves the grid's table with the same separator and
            // offset rules as loading. Returns false on cancel, on an empty file name, or on a
            // save error, which is shown first.
            string filePath = string.Empty;

            SaveFileDialog dlg = new SaveFileDialog();
            try
            {
                dlg.Title = Properties.Resources.DialogExportDatabaseTitle;             //タイトル
                dlg.Filter = Properties.Resources.DialogExportDatabaseFilter;           //拡張子
                dlg.AddExtension = true;                                                //自動で拡張子を格納する
                dlg.RestoreDirectory = true;                                            //選んだサブディレクトリを保持する
                if (dlg.ShowDialog() == DialogResult.OK)                                //保存ダイアログ
                {
                    filePath = dlg.FileName;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                // The dialog is disposed even when ShowDialog throws.
                dlg.Dispose();
            }


            if (string.IsNullOrEmpty(filePath)) return false;

            bool result = false;
            DataFileParam param = new DataFileParam();
            param.pathName = filePath;                              //パス
            param.dataTable = this.dataGridView1.Table;             //データグリッドのデータテーブル
            param.separater = ',';                                  //ファイルの区切りコード
            if (Path.GetExtension(filePath).ToLower() == Properties.Resources.TextExtention)
            {
                // A text-extension target is written tab-separated, and every other target
                // comma-separated.
                param.separater = '\t';
            }
            param.offsetColumns = ConfigSettings.FrameTable.DataColumnFirstIndex;         //データの格納開始列
            // The wait cursor is shown during the save and restored after it, also after a handled
            // error.
            Cursor backCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                EvvoDex.Library.Database.DataFiles.Save(param);
                result = true;
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.DatabaseSaveError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Cursor.Current = backCursor;
            return result;
        }

        /// <summary>
        /// データグリッドの列見出しの設定を行います。
        /// </summary>
        private void menuEditColumnSettings_Click(object sender, EventArgs e)
        {
            // Ignored while Alt is held. For CARD_SE, the dialog gets the authority manager, taken
            // from the document when none was set. A NullReferenceException from the dialog is
            // swallowed.
            if (altKeyDown)
                return;
            ColumnHeaderSettings columnHeaderSettings = new ColumnHeaderSettings(this.dataGridView1);
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if (this.AManage == null)
                {
                    this.AManage = this.ActiveDocument.Authority;
                }
                columnHeaderSettings.AManager = this.AManage;
            }
            columnHeaderSettings.Owner = this;
            try
            {
                columnHeaderSettings.ShowDialog();
            }
            catch (NullReferenceException)
            {
            }
        }
        /// <summary>
        /// 文字列を検索する。
        /// </summary>
        private void menuEditFind_Click(object sender, EventArgs e)
        {
            // Searching is only offered in reference mode.
            if (UserSettings.Current.ReferenceDBSetting)
                Find();
        }
        /// <summary>
        /// 文字列を検索する。
        /// </summary>
        public void Find()
        {
            // Both grids are handed to the find dialog. Afterwards the first selected cell, if
            // visible, becomes current, and dbReSelect moves away and back so CellEnter runs again
            // for it.
            FrameDataFind find = new FrameDataFind(this.dataGridView1, wrapperDataGridView);
            find.Owner = this;
            find.ShowDialog();

            //select再現処理
            try
            {
                if ((this.dataGridView1.SelectedCells.Count > 0) && this.dataGridView1.SelectedCells[0].Visible)
                {
                    this.dataGridView1.CurrentCell = this.dataGridView1.SelectedCells[0];
                    this.dbReSelect();
                }
            }
            catch { }
        }

        /// <summary>
        /// データグリッドビューを指定して、文字列を検索する。
        /// </summary>
        /// <param name="dataGridView"></param>
        public void Find(DataGridView dataGridView)
        {
            FrameDataFind find = new FrameDataFind(this.dataGridView1, dataGridView);
            find.Owner = this;
            find.ShowDialog();
        }

        /// <summary>
        /// 文字列を置換します。
        /// </summary>
        private void menuEditReplace_Click(object sender, EventArgs e)
        {
            if (UserSettings.Current.ReferenceDBSetting)
                Replace();
        }

        private void dbReSelect()
        {
            // Moves the current cell one column right and back, or left and back when it is on the
            // last column, which raises CellEnter again for the same cell. When the right
            // neighbour is hidden, nothing happens.
            if (this.dataGridView1.CurrentCell != null)
            {
                if (this.dataGridView1.CurrentCell.ColumnIndex + 1 < dataGridView1.ColumnCount)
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
        /// <summary>
        /// 文字列を置換する。
        /// </summary>
        public void Replace()
        {
            // After replacing, the first visible selected cell becomes current and its row is
            // copied to Commands.dbTable before the re-entry, so the replaced values reach the
            // layout. Errors here are swallowed.
            FrameDataReplace replacer = new FrameDataReplace(this.dataGridView1, wrapperDataGridView);
            replacer.Owner = this;
            replacer.ShowDialog();

            //select再現処理
            try
            {
                if ((this.dataGridView1.SelectedCells.Count > 0) && this.dataGridView1.SelectedCells[0].Visible)
                {
                    this.dataGridView1.CurrentCell = this.dataGridView1.SelectedCells[0];
                    this.SetCurrentTable(this.dataGridView1.CurrentCell.RowIndex);
                    this.dbReSelect();
                }
                //データグリッドのセル内文字列の操作時に
                //DB編集画面の文字列も変更するようにした
                if (_resetframetext != null)
                {
                    _resetframetext(null, EventArgs.Empty);
                }
            }
            catch { }
        }
        /// <summary>
        /// データグリッドビューを指定して、文字列を置換する。
        /// </summary>
        /// <param name="dataGridView"></param>
        public void Replace(DataGridView dataGridView)
        {
            // Unlike Replace(), this overload does not republish the row or notify listeners after
            // the dialog closes.
            FrameDataReplace replacer = new FrameDataReplace(this.dataGridView1, dataGridView);
            replacer.Owner = this;
            replacer.ShowDialog();
        }

        /// <summary>
        /// 挿入＿＞セル
        /// </summary>
        public void menuImportCell_Click(object sender, EventArgs e)
        {
            ImportCellMethod method = new ImportCellMethod();
            method.Owner = this;
            // The LEFT choice inserts with direction Right, and any other choice inserts with
            // Bottom. Listeners are told even when the dialog is cancelled.
            if (method.ShowDialog() == DialogResult.OK)
            {
                if (method.importMethod == (int)ImportCellMethod.CELL_IMPORT_ID.LEFT)
                {
                    this.dataGridView1.InsertCell(InsertCellDirection.Right);
                }
                else
                {
                    this.dataGridView1.InsertCell(InsertCellDirection.Bottom);
                }
            }
            //データグリッドのセル内文字列の操作時に
            //DB編集画面の文字列も変更するようにした
            if (_resetframetext != null)
            {
                _resetframetext(null, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 挿入＿＞行
        /// </summary>
        public void menuImportRow_Click(object sender, EventArgs e)
        {
            // After a row insert, listeners are told and the current row is republished, because
            // the row under the cursor changed.
            this.dataGridView1.InsertRow();
            //データグリッドのセル内文字列の操作時に
            //DB編集画面の文字列も変更するようにした
            if (_resetframetext != null)
            {
                _resetframetext(null, EventArgs.Empty);
            }
            SetCurrentCellEnter(false);
        }
        /// <summary>
        /// 挿入＿＞列
        /// </summary>
        public void menuImportColumn_Click(object sender, EventArgs e)
        {
            // A column insert only notifies listeners, and the current row is not republished.
            this.dataGridView1.InsertColumn();
            //データグリッドのセル内文字列の操作時に
            //DB編集画面の文字列も変更するようにした
            if (_resetframetext != null)
            {
                _resetframetext(null, EventArgs.Empty);
            }
        }

        private void menuFileNew_Click(object sender, EventArgs e)
        {
            // After clearing, or after the user cancelled it, row 0 becomes current and listeners
            // are told.
            this.toolFileNew_Click(sender, e);
            this.SetCurrentCell(0);
            // データグリッドのセル内文字列の操作時に
            // DB編集画面の文字列も変更するようにした
            if (_resetframetext != null)
            {
                _resetframetext(null, EventArgs.Empty);
            }
        }

        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            // DB読み込みﾀﾞｲｱﾛｸﾞに繋がる
            this._openDBDlgCall(null, null);             //ここで呼び出しもとのEventを呼び出している

        }

        public void menuFileSave_Click(object sender, EventArgs e)
        {
            // The menu items forward to the toolbar handlers, so both entry points share one
            // implementation and the same product-type checks.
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

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ImportMenuEableDisable()
        {
            // Insert menu state is decided by the first rule that matches: grid not focused, fewer
            // than 2 rows, query mode, whole rows selected, then current column is a control
            // column. Only when none matches are all three items enabled by CanEdit.
            int rowIndex = -1;
            int columnIndex = -1;

            GetCurrent(ref rowIndex, ref columnIndex);

            int selectedRow = dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);

            if (!this.dataGridView1.Focused)
            {
                menuImportCell.Enabled = false;
                menuImportRow.Enabled = false;
                menuImportColumn.Enabled = false;
                return;
            }

            // Fewer than 2 rows means that only the last, new-entry row is present, so at most a
            // column insert is possible.
            if (this.dataGridView1.Rows.Count < 2)
            {
                menuImportCell.Enabled = false;
                menuImportRow.Enabled = false;
                menuImportColumn.Enabled =this.dataGridView1.CanInsertColumn;
                return;
            }
            if (this.QueryExecute)
            {
                menuImportCell.Enabled = false;
                menuImportRow.Enabled = false;
                menuImportColumn.Enabled = false;
                return;
            }

            if (selectedRow > 0)
            {
                //挿入(セルの)
                menuImportCell.Enabled = false;
                //挿入(行)
                if (this.dataGridView1.Rows.Count != this.dataGridView1.CurrentCell.RowIndex + 1)
                {
                    // With whole rows selected only row insert can be on, and not while the
                    // current cell sits on the last row.
                    menuImportRow.Enabled = this.CanEdit();
                }
                else
                {
                    menuImportRow.Enabled = false;
                }
                //挿入(列)
                menuImportColumn.Enabled = false;
                return;
            }

            // A current cell in a control column (below DataColumnFirstIndex) allows no insert at
            // all.
            if (columnIndex < ConfigSettings.FrameTable.DataColumnFirstIndex)
            {
                menuImportCell.Enabled = false;
                menuImportRow.Enabled = false;
                menuImportColumn.Enabled = false;
                return;
            }

            menuImportCell.Enabled = this.CanEdit();
            menuImportRow.Enabled = this.CanEdit();
            menuImportColumn.Enabled = this.CanEdit();
        }

        /// <summary>
        /// DBの現在位置設定を行う
        /// </summary>
        /// <param name="row"></param>
        internal void SetCurrentCell(int row)
        {
            // Moves to the given row and keeps the current column, or uses the first data column
            // when nothing is current. row has to be a valid row index, otherwise the indexer
            // throws.
            if (this.dataGridView1.CurrentCell != null)
            {
                this.dataGridView1.CurrentCell = this.dataGridView1.Rows[row].Cells[this.dataGridView1.CurrentCell.ColumnIndex];
            }
            else
            {
                this.dataGridView1.CurrentCell = this.dataGridView1.Rows[row].Cells[ConfigSettings.FrameTable.DataColumnFirstIndex];
            }
            // In LABEL_CREATE_LITE the wrapper grid's current cell follows when its selection is
            // on another row.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (this.wrapperDataGridView.SelectedCells != null)
                {
                    if ((this.wrapperDataGridView.SelectedCells.Count > 0) && (this.wrapperDataGridView.SelectedCells[0].RowIndex != row))
                    {
                        this.wrapperDataGridView.CurrentCell = this.wrapperDataGridView.Rows[row].Cells[this.wrapperDataGridView.CurrentCell.ColumnIndex];
                    }
                }
            }
        }

        /// <summary>
        /// データベース画面表示時に
        /// 左上のセルを選択するメソッド。
        /// </summary>
        private void SetDefaultCurrentCell()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // Makes the first data cell of row 0 current, skipping the hidden control columns.
                this.dataGridView1.CurrentCell = this.dataGridView1.Rows[0].Cells[ConfigSettings.FrameTable.DataColumnFirstIndex];
            }
        }

        /// <summary>
        /// セルが選択されたときに呼び出され、選択行のデータを反映します。
        /// </summary>
        public void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Publishes the entered row. The guards run in order: no table, opening, Alt held,
            // then the last row in reference mode. SetCurrentTable then copies the row with
            // TManager.DoUndo off, the table records the position, and DataBaseSelectChanged is
            // raised. The finally block writes undoRedoState back, which is still false when a
            // guard returned early.
            bool undoRedoState = false;
            try
            {
                if (this._table == null)
                    return;

                if (this.DuaringOpenFlag)
                    return;

                if (this.altKeyDown)
                    return;
                // Entering the last grid row is ignored in reference mode unless currentMove is
                // set. Example: with 5 rows, entering row 4 returns here.
                if (UserSettings.Current.ReferenceDBSetting && this.dataGridView1.RowCount >= 2 && e.RowIndex == (this.dataGridView1.RowCount - 1) && this.currentMove == false)
                {
                    return;
                }
                this.TManager.DoUndo = false;
                this.SetCurrentTable(e.RowIndex);   //dbTable内の格納
                undoRedoState = this.TManager.doEditUndoRedo;
                this.TManager.doEditUndoRedo = true;
                this.TManager.DoUndo = true;
                this._table.ColumnIndex = e.ColumnIndex;
                this._table.RowIndex = e.RowIndex;
                if (!DuaringOpenFlag)
                {
                    this.DBSelectChanged(sender, e);
                }
            }
            finally
            {
                this.TManager.doEditUndoRedo = undoRedoState;
            }

        }

        private void SetCurrentTable(int row)
        {
            //初期化中の時はこの処理を通さない
            if (Commands.scene == RenderScene.Empty) return;
            // Nothing is copied while the render scene is Empty, or while a document with pages is
            // rendering labels in Sheet view.
            if ((this.activeDocument != null) && (this.activeDocument.Pages.Count > 0))
            {
                if ((Commands.scene == RenderScene.RenderLabel) && (Commands.vType == ViewType.Sheet) ) return;
            }

            // row has to index an existing row of the grid's table. The new-entry row's index
            // equals the table's row count, so it is skipped.
            if ((dataGridView1.Table.Rows.Count > 0) && 
                (row < dataGridView1.Table.Rows.Count))
            {

                // The row goes into a one-row table with the same schema through ImportRow, and
                // that table becomes Commands.dbTable. LABEL_CREATE_LITE reads from _table, which
                // the wrapper path replaces with edited clones.
                if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    DataTable dt = new DataTable();
                    dt = dataGridView1.Table.Clone();
                    DataRow dr = dt.NewRow();
                    dr = dataGridView1.Table.Rows[row];
                    dt.ImportRow(dr);//add data
                    Commands.dbTable = dt;
                }
                else
                {
                    DataTable dt = new DataTable();
                    dt = this._table.DataTable.Clone();
                    DataRow dr = dt.NewRow();
                    dr = this._table.DataTable.Rows[row];
                    dt.ImportRow(dr);//add data
                    Commands.dbTable = dt;
                }
            }
        }

        private void dataGridView1_TableChanged(object sender, EventArgs e)
        {
            // Keeps _table's DataTable pointing at whatever table the grid now holds. Before any
            // table has been assigned, nothing happens.
            if (this._table == null)
            {
                return;
            }
            this._table.DataTable = dataGridView1.Table;
        }

        /// <summary>
        /// 行が変更されたとき発生します。
        /// </summary>
        public EventHandler RowChanged;

        /// <summary>
        /// 行が変更されたときに呼び出されます。
        /// </summary>
        protected void OnRowChanged()
        {
            // Raises RowChanged with this form as sender when a handler is attached.
            if (this.RowChanged != null)
            {
                this.RowChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// フレームテキストに変更があるかを設定または取得します。
        /// </summary>
        public bool DataIsModified
        {
            get
            {
                return this.dataGridView1.DataIsModified;
            }
            set
            {
                this.dataGridView1.DataIsModified = value;
            }
        }

        public bool CheckDataSave()
        {
            // Returns true to go on and false to stop. FileNew returns true at once. In reference
            // mode with at least one row besides the entry row, Yes saves (and stops if the save
            // fails), No goes on, and Cancel stops. Unlinked documents (DbLinkType NONE) get a
            // different message text with the same flow.
            if (this.FileNew)
            {
                return true;
            }
            if (UserSettings.Current.ReferenceDBSetting && ActiveDocument.DbLinkType == DBLink.NONE.ToString() &&
                this.dataGridView1.Rows.Count > 1)
            {
                DialogResult ret = MessageBox.Show(Properties.Resources.InnerDBMessage_SaveDataFile,
                                                    Application.ProductName,
                                                    MessageBoxButtons.YesNoCancel,
                                                    MessageBoxIcon.Warning);
                if (ret == DialogResult.Yes)
                {
                    if (!FileSave())
                    {
                        return false;
                    }
                }
                else if (ret == DialogResult.Cancel)
                {
                    return false;
                }
            }
            else if (UserSettings.Current.ReferenceDBSetting && this.dataGridView1.Rows.Count > 1)
            {
                DialogResult ret = MessageBox.Show(Properties.Resources.Message_SaveDataFile,
                                                    Application.ProductName,
                                                    MessageBoxButtons.YesNoCancel,
                                                    MessageBoxIcon.Warning);
                if (ret == DialogResult.Yes)
                {
                    if (!FileSave())
                    {
                        return false;
                    }
                }
                else if (ret == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        private bool CanEdit()
        {
            // True when several cells are selected, or when one cell is selected that is not on
            // the last row. False when nothing is selected. Example: a single selected cell on row
            // RowCount-1 gives false.
            bool Editable = false;
            if (this.dataGridView1.SelectedCells.Count > 0)
            {
                if (this.dataGridView1.SelectedCells.Count == 1)
                {
                    if (this.dataGridView1.SelectedCells[0].RowIndex == (this.dataGridView1.RowCount - 1))
                    {
                        Editable = false;
                    }
                    else
                    {
                        Editable = true;
                    }
                }
                else
                {
                    Editable = true;
                }
            }
            return Editable;
        }

        private void frameContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The context menu uses the same order of rules as the Edit menu: unfocused, fewer
            // than 2 rows, query mode, whole rows selected, otherwise cell selection.
            if (sender != this.frameContextMenuStrip) return;
            int selectedRow = dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);
            if (!this.dataGridView1.Focused)
            {
                menuFrameColumnSettings.Enabled = false;
                menuFrameCut.Enabled = false;
                menuFrameCopy.Enabled = false;
                menuFramePaste.Enabled = false;
                menuFrameClear.Enabled = false;
                menuFrameInsert.Enabled = false;
                menuFrameDelete.Enabled = false;
                menuFrameInsertCell.Enabled = false;
                menuFrameInsertRow.Enabled = false;
                menuFrameInsertColumn.Enabled = false;
                return;
            }

            // With only the entry row, titles, paste and column insert may still be used, but cut,
            // copy, clear and delete cannot.
            if (this.dataGridView1.Rows.Count < 2)
            {
                menuFrameColumnSettings.Enabled = true;
                menuFrameCut.Enabled = false;
                menuFrameCopy.Enabled = false;
                menuFramePaste.Enabled = this.dataGridView1.CanPaste;
                menuFrameClear.Enabled = false;
                menuFrameInsertCell.Enabled = false;
                menuFrameInsertRow.Enabled = false;
                menuFrameInsertColumn.Enabled = this.dataGridView1.CanInsertColumn;
                menuFrameDelete.Enabled = false;
                return;
            }
            if (this.QueryExecute)
            {
                menuFrameColumnSettings.Enabled = true;
                menuFrameCut.Enabled = this.CanEdit();
                menuFrameCopy.Enabled = this.CanEdit();
                menuFramePaste.Enabled = this.dataGridView1.CanPaste;
                menuFrameClear.Enabled = this.CanEdit();
                menuFrameInsert.Enabled = false;
                // In query mode with column-header selection, delete stays off, and otherwise it
                // follows the grid's CanDelete.
                if (this.dataGridView1.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
                {
                    menuFrameDelete.Enabled = false;
                    return;
                }
                menuFrameDelete.Enabled = this.dataGridView1.CanDelete;
                return;
            }

            // With whole rows selected, column titles and cell insert are unavailable, and the
            // Insert submenu itself follows CanEdit.
            if (selectedRow > 0)
            {
                menuFrameColumnSettings.Enabled = false;
                menuFrameCut.Enabled = this.CanEdit();
                menuFrameCopy.Enabled = this.CanEdit();
                menuFramePaste.Enabled = this.dataGridView1.CanPaste;
                menuFrameClear.Enabled = this.CanEdit();
                menuFrameInsert.Enabled = this.CanEdit();
                menuFrameInsertCell.Enabled = false;
                menuFrameInsertRow.Enabled = this.dataGridView1.CanInsertColumn;
                menuFrameInsertColumn.Enabled = false;
                menuFrameDelete.Enabled = this.dataGridView1.CanDelete;
                return;
            }

            // Plain cell selection: titles and the Insert submenu are always on, and the other
            // items follow CanEdit or the grid's own capability flags.
            menuFrameColumnSettings.Enabled = true;
            menuFrameInsert.Enabled = true;
            menuFrameCut.Enabled = this.CanEdit();
            menuFrameCopy.Enabled = this.CanEdit();
            menuFramePaste.Enabled = this.dataGridView1.CanPaste;
            menuFrameClear.Enabled = this.CanEdit();
            menuFrameInsertCell.Enabled = this.CanEdit();
            menuFrameInsertRow.Enabled = this.dataGridView1.CanInsertColumn;
            menuFrameInsertColumn.Enabled = this.dataGridView1.CanInsertColumn;
            menuFrameDelete.Enabled = this.dataGridView1.CanDelete;
        }

        private void frameContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each context item is mapped to its Edit-menu twin, and PerformClick runs that
            // handler, so both menus share one code path. EditMenueEableDisable runs first so the
            // twin's Enabled state is current, because PerformClick does nothing for a disabled
            // item.
            ToolStripMenuItem selectedMenu = e.ClickedItem as ToolStripMenuItem;
            EditMenueEableDisable();
            ToolStripMenuItem ownerMenu = null;
            ToolStripMenuItem menu = null;
            if (sender != this.frameContextMenuStrip) return;
            if (selectedMenu == this.menuFrameCut)
            {
                ownerMenu = this.menuEdit;
                menu = this.menuEditCut;
            }
            else if (selectedMenu == this.menuFrameCopy)
            {
                ownerMenu = this.menuEdit;
                menu = this.menuEditCopy;
            }
            else if (selectedMenu == this.menuFramePaste)
            {
                ownerMenu = this.menuEdit;
                menu = this.menuEditPaste;
            }
            else if (selectedMenu == this.menuFrameClear)
            {
                ownerMenu = this.menuEdit;
                menu = this.menuEditClear;
            }
            else if (selectedMenu == this.menuFrameDelete)
            {
                ownerMenu = this.menuEdit;
                menu = this.menuEditDelete;
            }
            else if (selectedMenu == this.menuFrameColumnSettings)
            {
                ownerMenu = this.menuEdit;
                menu = this.menuEditColumnSettings;
            }
            if (ownerMenu != null && menu != null)
            {
                menu.PerformClick();
            }
        }

        private void menuFrameInsert_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem ownerMenu = null;
            ToolStripMenuItem menu = null;
            // Insert items are mapped to the Insert menu in the same way, after
            // ImportMenuEableDisable has refreshed that menu's enabled states.
            ImportMenuEableDisable();
            if (sender == this.menuFrameInsertCell)
            {
                ownerMenu = this.menuImport;
                menu = this.menuImportCell;
            }
            else if (sender == this.menuFrameInsertRow)
            {
                ownerMenu = this.menuImport;
                menu = this.menuImportRow;
            }
            else if (sender == this.menuFrameInsertColumn)
            {
                ownerMenu = this.menuImport;
                menu = this.menuImportColumn;
            }
            if (ownerMenu != null && menu != null)
            {
                menu.PerformClick();
            }
        }
        internal List<uint> GetNumSheetList(int colmunIndex, ref bool result)
        {
            // Reads copy counts from colmunIndex in every table row. Blank counts as 0, values
            // above 9999 are capped to 9999, and unparsable values become 0; result is set true on
            // any blank or bad cell and is never set false. Example: "", "12000", "x" gives [0,
            // 9999, 0] with result true.
            DataTable dt = this.Table.DataTable;
            List<uint> vals = new List<uint>();
            bool existVal = false;
            for (int ii = 0; ii < dt.Rows.Count; ii++)
            {
                try
                {
                    string str = dt.Rows[ii][colmunIndex].ToString();
                    if (str == string.Empty)//未入力の場合は０とする
                    {
                        str = "0";
                        result = true;
                    }
                    uint val = uint.Parse(str);
                    if (val > 9999) val = 9999;
                    vals.Add(val);
                    if (val != 0)
                    {
                        existVal = true;
                    }
                }
                catch {
                    vals.Add(0);
                    result = true;
                }
            }
            // When every count is 0 the list is replaced by null, which callers read as print
            // everything.
            if (!existVal)//枚数がすべての行で０の場合はすべて印刷
            {
                vals = null;
            }
            return vals;
        }

        internal void SelectRefrectionDBType(bool dbType)
        {
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                #region 外枠
                //外枠を読み込んだ時のメニューバーの処理
                this.menuFileNew.Visible = false;
                // LABEL_CREATE_LITE ignores dbType. File items and all clipboard, clear, delete
                // and title items are hidden, and only the Edit menu with undo and redo follows
                // ReferenceDBSetting.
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

                // Both grids are made editable here. The wrapper grid also disallows adding and
                // deleting rows and allows only single selection.
                this.dataGridView1.ReadOnly = false;

                //ウィンドウのタイトルバー変更
                this.Text = OUT_DB_TEXT;

                this.wrapperDataGridView.AllowUserToAddRows = false;
                this.wrapperDataGridView.AllowUserToDeleteRows = false;
                this.wrapperDataGridView.ReadOnly = false;
                this.wrapperDataGridView.MultiSelect = false;
                #endregion
            }
            else
            {
                //外枠を読み込んだ時のメニューバーの処理
                this.menuFileNew.Visible = dbType;
                // For other product types, dbType true shows the new, export, Edit and Insert
                // menus and makes both grids editable. False hides them and makes both grids
                // read-only.
                this.menuFileSave.Visible = dbType;
                this.menuEdit.Visible = dbType;
                this.menuImport.Visible = dbType;
                this.toolStripSeparator1.Visible = dbType;

                //データグリッドビューの表示を読み込みのみに変更
                this.dataGridView1.ReadOnly = (dbType ? false : true);

                //ファイルを開くメニューの名称変更
                if (dbType)
                {
                    // The window title and the open-item text switch together between the editing
                    // and reference wording.
                    this.Text = INNNER_DB_TEXT;
                    menuFileOpen.Text = InnnerDBImportMenu;
                }
                else
                {
                    this.Text = OUT_DB_TEXT;
                    menuFileOpen.Text = OuterDBImportMenu;
                }
                this.wrapperDataGridView.ReadOnly = !dbType;
            }
        }

        public void ContextChange()
        {
            // The context menu is only attached outside LABEL_CREATE_LITE in reference mode.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this.dataGridView1.ContextMenuStrip = null;
                return;
            }
            if (UserSettings.Current.ReferenceDBSetting)
            {
                this.dataGridView1.ContextMenuStrip = this.frameContextMenuStrip;
            }
            else
            {
                this.dataGridView1.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// 編集可能列の設定
        /// </summary>
        /// <param name="Authority"></param>
        internal void SetLimitColmun(Authority.AuthorityManagement Authority)
        {
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                ColmunsRefresh();
            }
            // Without reference mode, or without editable columns, the whole wrapper grid becomes
            // read-only and no column rule applies.
            if (!UserSettings.Current.ReferenceDBSetting || (Authority.EditableColumns.Count == 0))
            {
                wrapperDataGridView.ReadOnly = true;
            }
            else
            {
                // For each editable title, columns from s_ptr on are scanned. A header containing
                // the title as a substring becomes editable and the others read-only. The next
                // title's scan starts after the last match. Example: titles [B, D] over headers A,
                // B, C, D: the first pass leaves B editable with e_ptr 1, and the second starts at
                // C and makes D editable.
                int s_ptr = 0;  // 検索開始位置ポインタ
                int e_ptr = -1; // 検索終了位置ポインタ

                for (int jj = 0; jj < Authority.EditableColumns.Count; jj++)
                {

                    if(e_ptr != -1)
                        s_ptr = e_ptr + 1;
                    for (int ii = s_ptr; ii < this.wrapperDataGridView.Columns.Count; ii++)
                    {
                        if (this.wrapperDataGridView.Columns[ii].HeaderText.Contains(Authority.EditableColumns[jj]))
                        {

                            this.wrapperDataGridView.Columns[ii].ReadOnly = false;
                            e_ptr = ii;

                        }
                        else
                        {
                            this.wrapperDataGridView.Columns[ii].ReadOnly = true;
                        }
                    }

                }
            }
    
            // Redraws the wrapper grid so the new read-only states are visible at once.
            this.wrapperDataGridView.Refresh();

        }

        private void ColmunsRefresh()
        {
            try
            {
                // The wrapper grid is bound to the same DataTable as the main grid. It then drops
                // trailing rows until no more than paramCount remain. Example: 10 rows with
                // paramCount 8 remove the last two.
                wrapperDataGridView.DataSource = dataGridView1.Table;
                while (true)
                {
                    if ((this.wrapperDataGridView.Rows.Count == this.paramCount) || (this.paramCount >= this.wrapperDataGridView.Rows.Count))
                    {
                        break;
                    }
                    this.wrapperDataGridView.Rows.RemoveAt(this.wrapperDataGridView.Rows.Count - 1);
                }

                // Headers are copied by position, so both grids have to have the same column
                // order.
                for (int ii = 0; ii < dataGridView1.Columns.Count; ii++)
                {
                    this.wrapperDataGridView.Columns[ii].HeaderText = dataGridView1.Columns[ii].HeaderText;
                }
            }
            catch 
            {
                // Errors are written to the console, and the snapshot and numbering below still
                // run.
                Console.Write("ColmunsRefresh error \r\n");
            }

            // Takes a fresh snapshot, which the next wrapper edit is compared against.
            dtBackUp = WrapperClone();

            for (int ii = 0; ii < ConfigSettings.FrameTable.ControlColumns; ii++)
            {
                this.wrapperDataGridView.Columns[ii].Visible = false;
            }
            // Hidden column 1 is renumbered 0..n-1 in the current display order. These are the
            // stable row numbers stored in wrapper undo entries.
            for (int ii = 0; ii < this.wrapperDataGridView.Rows.Count; ii++)
            {
                this.wrapperDataGridView.Rows[ii].Cells[1].Value = ii;
            }
            this.wrapperDataGridView.Focus();
            this.wrapperDataGridView.Refresh();
        }

        private void FrameDataWindow_Shown(object sender, EventArgs e)
        {
            // In LABEL_CREATE_LITE the wrapper grid is rebuilt when the window is first shown, and
            // rowCountChange is cleared in every product type.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                ColmunsRefresh();
            }
            this.rowCountChange = false;
        }

        /// <summary>
        /// データベースの差し替え処理用
        /// </summary>
        internal void LITEWrapperRefresh()
        {
            // Rebuilds the wrapper grid after the database has been swapped. Other product types
            // do nothing here.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                ColmunsRefresh();
            }
        }

        /// <summary>
        /// ドキュメントの差し替え処理のため実装
        /// </summary>
        internal void LITEWrapperResetUndoRedoPg()
        {
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                try
                {
                    // Both wrapper stacks are emptied, because their stored row numbers belonged
                    // to the replaced document, and undo and redo are then disabled.
                    this.undoList.Clear();
                    this.redoList.Clear();
                    SetUndoRedoMenuEnable();
                }
                catch { }
            }
        }

        /// <summary>
        /// DBの行数マイナス一(行カウンターで使用する)
        /// </summary>
        /// <returns></returns>
        internal int GetRowCount()
        {
            // RowCount less the new-entry row. Example: 6 rows give 5.
            return this.dataGridView1.RowCount - 1;
        }

        /// <summary>
        /// 右クリックでSelect
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Outside reference mode there is no context menu. A click on an unselected cell
            // selects it and makes it current, and a right click also records it for
            // frameContextMenuStrip_Closed.
            if (!UserSettings.Current.ReferenceDBSetting)
            {
                this.dataGridView1.ContextMenuStrip = null;
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected == false)
                    {
                        this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                        this.dataGridView1.CurrentCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (e.Button == MouseButtons.Right)
                        {
                            rightSelectedRow = e.RowIndex;
                            rightSelectedCell = e.ColumnIndex;
                            this.rightClick = true;
                        }
                    }
                }
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    // A right click on the last row removes the menu. Otherwise the menu is
                    // attached, and an unselected cell becomes the single selection, with
                    // MultiSelect off until frameContextMenuStrip_Closed turns it back on.
                    if (e.RowIndex >= (this.dataGridView1.RowCount - 1))
                    {
                        this.dataGridView1.ContextMenuStrip = null;
                        return;
                    }

                    this.dataGridView1.ContextMenuStrip = this.frameContextMenuStrip;

                    if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                    {
                        if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected == false)
                        {
                            this.dataGridView1.MultiSelect = false;
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                            this.dataGridView1.CurrentCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            rightSelectedRow = e.RowIndex;
                            rightSelectedCell = e.ColumnIndex; 
                            this.rightClick = true;
                        }
                    }
                }
                catch { }
            }
            // A single selected row that is the last row also loses the context menu.
            int selectedRow = dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);
            if ((selectedRow == 1) && ((dataGridView1.Rows.Count - 1) == dataGridView1.SelectedRows[0].Index))
            {
                this.dataGridView1.ContextMenuStrip = null;
            }
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                // A click in column 0, the print-target column, switches to full-row selection and
                // selects the row. Any other data cell switches back to cell selection.
                if (e.ColumnIndex == 0)
                {
                    this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                }
                else
                {
                    this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                }
            }
        }

        /// <summary>
        /// コンテキストメニューを閉じたときに右クリックした位置を選択し直す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frameContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Nothing is done when the remembered row is the last row. Otherwise multi-select is
            // turned back on and the right-clicked cell is reselected, with errors written to the
            // console.
            if (rightSelectedRow >= (this.dataGridView1.Rows.Count - 1))
            {
                return;
            }
            if (this.rightClick)
            {
                try
                {
                    this.dataGridView1.MultiSelect = true;
                    dataGridView1.Rows[rightSelectedRow].Cells[rightSelectedCell].Selected = true;
                    this.dataGridView1.CurrentCell = dataGridView1.Rows[rightSelectedRow].Cells[rightSelectedCell];
                }
                catch
                {
                    Console.WriteLine("frameContextMenuStrip_Closed Error cathced.");
                }
            }
        }

        /// <summary>
        /// レイアウト画面にドラッグアンドドロップできるように列名の一覧を返す処理
        /// </summary>
        /// <returns></returns>
        internal List<string> GetOneLineData()
        {         
            // Titles of the data columns as PrintCommonMethod.RejectColmunHeader returns them.
            // Columns whose result is empty are left out.
            List<string> comuns = new List<string>();
            for (int ii = ConfigSettings.FrameTable.DataColumnFirstIndex; ii < this.dataGridView1.ColumnCount; ii++)
            {
                string header = EvvoDex.Template.Printing.PrintCommonMethod.RejectColmunHeader(this.dataGridView1.Columns[ii].HeaderText);
                if (header != string.Empty)
                {
                    comuns.Add(header);
                }
            }
            return comuns;
        }

        /// <summary>
        /// フレームテキストのリセットを通知する
        /// </summary>
        internal void ResetDataFrameIF()
        {
            // Raises ResetFrameText with this form as sender.
            this._resetframetext(this, EventArgs.Empty);
        }

        /// <summary>
        /// セル選択変更を通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DBSelectChanged(object sender, EventArgs e)
        {
            // Raises DataBaseSelectChanged with the original sender and arguments of the cell
            // event.
            this._dbselectchanged(sender, e);
        }

        /// <summary>
        /// データグリッドの列ヘッダをダブルクリックしたときに処理を行います。
        /// </summary>
        public void dataGridView1_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The old title is read before the dialog opens, so that for CARD_SE
            // AManage.UpdateColumn can map old to new. Titles equal to either representer resource
            // are not passed on, and an information message is shown when the manager reports an
            // update.
            if (altKeyDown)
                return;
            if (UserSettings.Current.ReferenceDBSetting)
            {
                string oldColumn = GetSelectedColumnName();
                ColumnHeaderSettings columnHeaderSettings = new ColumnHeaderSettings(this.dataGridView1);
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    if (this.AManage == null)
                    {
                        this.AManage = this.ActiveDocument.Authority;
                    }
                    columnHeaderSettings.AManager = this.AManage;
                }
                columnHeaderSettings.Owner = this;
                try
                {
                    DialogResult ret = columnHeaderSettings.ShowDialog();
                    if (ret == DialogResult.OK)
                    {
                        if (Program.pType == PRODUCT_TYPE.CARD_SE)
                        {
                            if (columnHeaderSettings.ColumnHeader != Properties.Resources.Representation1 && columnHeaderSettings.ColumnHeader != Properties.Resources.Representation2)
                            {
                                bool flg = this.AManage.UpdateColumn(oldColumn, columnHeaderSettings.ColumnHeader);
                                if(flg)
                                    MessageBox.Show(Properties.Resources.UpdateRepmodeColumn, Properties.Resources.MessageSubtitleInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }

                }
                catch (NullReferenceException)
                {
                }
            }
        }
        private void wrapperDataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Mirrors the selection onto dataGridView1 at the same row and column, ignoring
                // failures. Then the main grid's CellEnter logic runs, so in LABEL_CREATE_LITE the
                // wrapper grid drives publication.
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
            }
            catch { }
            dataGridView1_CellEnter(sender, e);
        }

        private void DataGridView1_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // New rows start with the print-target cell in column 0 set to false.
            e.Row.Cells[0].Value = false;
        }

        private DataTable WrapperClone()
        {
            // Builds a detached DataTable from the wrapper grid. Typed columns are named by header
            // text with their value type, and untyped columns get default names with the header as
            // caption. With every row visible, each grid row is copied in order, and the jj
            // counter stops the loop after Rows.Count rows.
            DataTable dt = new DataTable();

            int offsetHeaderCounts = 0;
            int baseHeader = 3;
            DataGridViewColumnCollection dgc = this.wrapperDataGridView.Columns;
            string originalFileldName = string.Empty;
            foreach (DataGridViewColumn column in dgc)
            {
                if (column.ValueType != null)
                {
                    Printing.PrintCommonMethod.RejectColmunHeader(column.HeaderText);
                    if (dt.Columns.Count < baseHeader)
                    {
                        originalFileldName = string.Empty;
                    }
                    dt.Columns.Add(column.HeaderText, column.ValueType);
                }
                else
                {
                    if (column.HeaderText != string.Empty)
                    {
                        offsetHeaderCounts++;
                    }
                    dt.Columns.Add();
                    dt.Columns[dt.Columns.Count - 1].Caption = column.HeaderText;
                }
            }
            DataGridViewRowCollection dgrc = this.wrapperDataGridView.Rows;
            int jj = this.wrapperDataGridView.Rows.Count;
            foreach (DataGridViewRow dr in dgrc)
            {
                if (this.wrapperDataGridView.Rows[jj - 1].Visible)
                {
                    List<object> cells = new List<object>();
                    foreach (DataGridViewCell dc in dr.Cells)
                    {
                        cells.Add(dc.Value);
                    }
                    dt.Rows.Add(cells.ToArray());
                    jj--;
                    if (jj == 0)
                    {
                        break;
                    }
                }
            }

            return dt;
        }

        internal void SetMenuText()
        {
            // Reference mode shows the import wording and any other mode shows the reference
            // wording.
            if (UserSettings.Current.ReferenceDBSetting)
            {
                menuFileOpen.Text = InnnerDBImportMenu;
            }
            else
            {
                menuFileOpen.Text = OuterDBImportMenu;
            }
        }

        /// <summary>
        /// 読み込んだカードＩＤと合っているか判定し合致しているデータのインデックスを返すメソッド。
        /// </summary>
        /// <param name="clientList">読み込んだカードＩＤ</param>
        /// <returns>表示データのインデックス</returns>
        internal List<int> GetIndexes(List<string> clientList, string idColumn)
        {
            // Finds the column whose caption equals idColumn, or column 0 when none does. Returns
            // each row index whose value there equals a client, so a row matching a client listed
            // twice is added twice.
            List<int> indexes = new List<int>();
            DataTable dtDb = this.dataGridView1.Table;
            int num = 0;
            for (int ii2 = 0; ii2 < dtDb.Columns.Count; ii2++)
            {
                if (dtDb.Columns[ii2].Caption == idColumn)
                {
                    num = ii2;
                    break;
                }
            }

            for (int clientsCount = 0; clientsCount < dtDb.Rows.Count; clientsCount++)
            {
                foreach (string client in clientList)//対象処理
                {
                    if (dtDb.Rows[clientsCount].ItemArray[num].ToString() == client)
                    {
                        indexes.Add(clientsCount);
                    }
                }
            }
            return indexes;
        }

        /// <summary>
        /// ログインユーザーの表示で表示する編集列の情報を取得する。
        /// </summary>
        /// <param name="loginUserIndex">ログインユーザーの行数</param>
        /// <returns>取得した情報が入ったリスト</returns>
        internal List<string> GetNowRecord(int loginUserIndex, List<string> permitColumns)
        {
            // Values come in table column order, not in permitColumns order. A caption listed
            // twice in permitColumns adds its value twice.
            List<string> recordList = new List<string>();
            DataTable dt = this.dataGridView1.Table;
            for(int ii = 0; ii < dt.Columns.Count; ii++)
            {
                for (int jj = 0; jj < permitColumns.Count; jj++)
                {
                    if (dt.Columns[ii].Caption == permitColumns[jj])
                    {
                        recordList.Add(dt.Rows[loginUserIndex].ItemArray[ii].ToString());
                    }
                }
            }
            return recordList;
        }

        /// <summary>
        /// ログインユーザーの情報をデータベースの情報に書き込む。
        /// </summary>
        /// <param name="loginUserIndex">ログインユーザーの行数</param>
        /// <param name="colmuns">列名</param>
        /// <param name="records">データ</param>
        internal void SetNowRecord(int loginUserIndex, List<string> colmuns, List<string> records)
        {
                // records[jj] belongs to colmuns[jj]. The table is changed in place, assigned to
                // the grid again and redrawn, and ResetFrameText is then raised.
                DataTable dt = this.dataGridView1.Table;
                for (int ii = 0; ii < dt.Columns.Count; ii++)
                {
                    for (int jj = 0; jj < colmuns.Count; jj++)
                    {
                        if (dt.Columns[ii].Caption == colmuns[jj])
                        {
                            dt.Rows[loginUserIndex][ii] = records[jj];
                        }
                    }
                }
                this.dataGridView1.Table = dt;
                this.dataGridView1.Refresh();
                this._resetframetext(this, EventArgs.Empty);
        }

        internal void SetRepColumn(Authority.RepColumn repColumn)
        {
            // Add and Remove dispatch to the helpers below, and any other value does nothing.
            if (repColumn == Authority.RepColumn.Add)
            {
                AddRepColumn();
            }
            else if (repColumn == Authority.RepColumn.Remove)
            {
                RemoveRepColumn();
            }
        }

        private void RemoveRepColumn()
        {
            // Finds columns whose second colon-separated part, trimmed, equals either representer
            // title. They are removed from the highest index down, so each removal leaves the
            // lower indexes valid. Example: matches at 5 and 7 remove 7 first, then 5.
            List<int> indexs = new List<int>();
            char[] words = new char[] { ':' };
            for (int ii = 0; ii < this.dataGridView1.Columns.Count; ii++)
            {
                string headerText = this.dataGridView1.Columns[ii].HeaderText;
                string[] subStrs = headerText.Split(words);
                if (subStrs.Length >= 2 &&
                    (subStrs[1].Trim() == Properties.Resources.Representation1 || subStrs[1].Trim() == Properties.Resources.Representation2))
                {
                    indexs.Add(ii);
                }
            }
            if (indexs.Count == 0)
            {
                return;
            }

            DataTable dt = new DataTable();
            indexs.Sort();

            for (int ii = indexs.Count - 1; ii >= 0; ii--)
            {
                if (indexs[ii] != -1)
                {
                    dt = this.dataGridView1.Table;
                    dt.Columns.RemoveAt(indexs[ii]);
                }
            }
            // The changed table is assigned to the grid again and listeners are told. The early
            // return above leaves the grid untouched when nothing matched.
            this.dataGridView1.Table = dt;
            this._resetframetext(null, EventArgs.Empty);
        }

        private void AddRepColumn()
        {
            // Returns at once when both representer titles already exist on headers that split
            // into exactly two colon parts. Otherwise the first free data columns get the missing
            // titles, Representation1 before Representation2.
            bool repCol1 = false;
            bool repCol2 = false;
            char[] words = new char[] { ':' };

            int addClmnCnt = 0;

            for (int ii = 0; ii < dataGridView1.Columns.Count; ii++)
            {
                string[] strs = dataGridView1.Columns[ii].HeaderText.Split(words);
                string rep = string.Empty;
                if (strs.Length == 2)
                {
                    rep = strs[1].Trim();
                    if (rep == Properties.Resources.Representation1)
                    {
                        repCol1 = true;
                    }
                    if (rep == Properties.Resources.Representation2)
                    {
                        repCol2 = true;
                    }
                    if (repCol1)
                        if (repCol2)
                            return;
                }
            }
            for (int ii = ConfigSettings.FrameTable.DataColumnFirstIndex; ii < this.dataGridView1.ColumnCount; ii++)
            {
                string[] strs = dataGridView1.Columns[ii].HeaderText.Split(words);
                string rep = string.Empty;
                if (strs.Length != 2)
                {
                    addClmnCnt = ii;
                }
                // A header that does not split into exactly two parts, or whose second part is
                // blank, counts as free. Example: with "1:Name", "2:", "3:" and neither title
                // present, "2:" gets Representation1 and "3:" gets Representation2.
                if (strs.Length != 2 || strs[1].Trim() == string.Empty)
                {
                    if (repCol1 == false)
                    {
                        addClmnCnt = ii;
                        dataGridView1.SetColumnText(addClmnCnt, Properties.Resources.Representation1);
                        repCol1 = true;
                    }
                    else if (repCol2 == false)
                    {
                        addClmnCnt = ii;
                        dataGridView1.SetColumnText(addClmnCnt, Properties.Resources.Representation2);
                        repCol2 = true;
                    }
                    if (repCol1)
                        if (repCol2)
                            return;
                }
            }
        }

        private int AddCardPassColumn()
        {
            #region variables
            char[] words = new char[] { ':' };
            int addClmnCnt = 0;
            #endregion

            // The first free column gets the title Pass. With no free column, 0 is returned and
            // no column is retitled.
            for (int ii = ConfigSettings.FrameTable.DataColumnFirstIndex; ii < this.dataGridView1.ColumnCount; ii++)
            {
                string[] strs = dataGridView1.Columns[ii].HeaderText.Split(words);
                string headerText = string.Empty;
                // A header without a colon, or with one colon and a blank title, counts as free. A
                // column at index 0 can never be chosen, because 0 means none was found.
                if (strs.Length < 2)
                {
                    addClmnCnt = ii;
                    break;
                }
                if (strs.Length == 2 && strs[1].Trim() == string.Empty)
                {
                    addClmnCnt = ii;
                    break;
                }
            }
            if (addClmnCnt != 0)
            {
                dataGridView1.SetColumnText(addClmnCnt, "Pass");
            }

            return addClmnCnt;
        }

        internal void GetRepColumnIndex(ref int rep1, ref int rep2)
        {
            DataTable dt = this.dataGridView1.Table;
            // rep1 and rep2 stay as passed when no caption matches. With duplicates, the last
            // matching column wins.
            for (int ii = 0; ii < dt.Columns.Count; ii++)
            {
                if (dt.Columns[ii].Caption == Properties.Resources.Representation1)
                {
                    rep1 = ii;
                }
                if (dt.Columns[ii].Caption == Properties.Resources.Representation2)
                {
                    rep2 = ii;
                }
            }
        }
        /// <summary>
        /// 現在の編集ＤＢ画面にパスワード列を結合する
        /// </summary>
        /// <param name="dataTable"></param>
        internal void ComibineDB(DataTable dataTable)
        {
            // Pairs rows of dataTable (user in column 0, password in column 1) with the first grid
            // row whose login column holds the same user, and writes the password into the new
            // Pass column. Nothing is written when no free column was found.
            int passInd = AddCardPassColumn();
            if (passInd == 0)
            {
                return;
            }
            int userInd = aManage.GetLoginIndex();

            for (int ii = 0; ii < dataTable.Rows.Count; ii++)
            {
                for (int jj = 0; jj < this.dataGridView1.Rows.Count; jj++)
                {
                    if ((dataGridView1.Rows[jj].Cells[userInd].Value != null) && (dataTable.Rows[ii].ItemArray[0].ToString() == dataGridView1.Rows[jj].Cells[userInd].Value.ToString()))
                    {
                        dataGridView1.Rows[jj].Cells[passInd].Value = dataTable.Rows[ii].ItemArray[1].ToString();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 選択中の出力データ用のDB行数インデックスを返す
        /// </summary>
        /// <param name="loginColumnIndex"></param>
        /// <returns></returns>
        internal List<int> DBIndex(int loginColumnIndex,List<string> clients, List<int> clientsSelect) 
        {
            // Returns 1-based row numbers (jj + 1) of table rows whose login column equals each
            // selected client, in selection order.
            List<int> vals = new List<int>();
            for (int ii = 0; ii < clientsSelect.Count; ii++)
            {
                for (int jj = 0; jj < this.dataGridView1.Table.Rows.Count; jj++)
                {
                    if (this.dataGridView1.Table.Rows[jj].ItemArray[loginColumnIndex].ToString() == clients[clientsSelect[ii]])
                    {
                        vals.Add(jj + 1);
                    }
                }
            }
            return vals;
        }

        #region rev82
        /// <summary>
        /// 引数に指定した代理人モードのデータをを合わせてデータベースに書き込みを行う。
        /// </summary>
        /// <param name="representCollection">代理人モードのデータコレクション</param>
        internal void SetRepModeToDB(Representation.RepresentCollection representCollection)
        {
            int repColumn1;
            int repColumn2;
            int loginIdColumn;

            // Column indexes default to 0 when a column is not found, see
            // GetRepModeUsingColumnsIndex.
            GetRepModeUsingColumnsIndex(out repColumn1, out repColumn2, out loginIdColumn);

            for (int rowCount = 0; rowCount < dataGridView1.Rows.Count; rowCount++)
            {
                for (int repCount = 0; repCount < representCollection.Count; repCount++)
                {
                    // Every entry whose client matches a row's login ID writes its first two
                    // representers into the two representer columns. Entries with an empty
                    // Representer array are skipped.
                    if ((dataGridView1.Rows[rowCount].Cells[loginIdColumn].Value != null) && 
                        (representCollection[repCount].Client == dataGridView1.Rows[rowCount].Cells[loginIdColumn].Value.ToString()) && 
                        (representCollection[repCount].Representer.Length != 0))
                    {
                        dataGridView1.Rows[rowCount].Cells[repColumn1].Value = representCollection[repCount].Representer[0];
                        dataGridView1.Rows[rowCount].Cells[repColumn2].Value = representCollection[repCount].Representer[1];
                    }
                }
            }
        }
        /// <summary>
        /// 代理人情報の取得ための要素取得。
        /// </summary>
        /// <param name="col1">代理人設定する列１のインデックス</param>
        /// <param name="col2">代理人設定する列２のインデックス</param>
        /// <param name="id">カードＩＤ列のインデックス</param>
        internal void GetRepModeUsingColumnsIndex(out int col1, out int col2, out int id)
        {
            // All three outputs start at 0 and keep that value when nothing matches. The ID column
            // is the first whose title after the first colon, trimmed, equals the UserID column
            // name from the authority manager.
            col1 = 0;
            col2 = 0;
            id = 0;
            GetRepColumnIndex(ref col1, ref col2);
            string word = ":";
            char[] separators = word.ToCharArray();
            for (int ii = 0; ii < this.dataGridView1.Columns.Count; ii++)
            {

                string[] subStrs = this.dataGridView1.Columns[ii].HeaderText.Split(separators);
                string check = this.dataGridView1.Columns[ii].HeaderText;
                if (subStrs.Length >= 2)
                {
                    int index = check.IndexOf(word);
                    if (index >= 0)
                    {
                        int len = check.Length - (index + 1);
                        string  str = check.Substring(index + 1, len).Trim();
                        if (!string.IsNullOrEmpty(str))
                        {
                            check = str;
                        }
                    }
                }
                else
                {
                    check = string.Empty;
                }
                if (check == aManage.CCollection.GetColumnName(Authority.ColumnAttrib.UserID))
                {
                    id = ii;
                    return;
                }
            }
        }
        /// <summary>
        /// 代理人モード情報の更新
        /// </summary>
        /// <param name="outputDoc">ドキュメント</param>
        /// <param name="col1">情報を取得する列１</param>
        /// <param name="col2">情報を取得する列２</param>
        /// <param name="id">選択に使うカードＩＤの列</param>
        /// <param name="r">情報を更新する行</param>
        internal bool RepUpdate(Documents.Document outputDoc, int col1, int col2, int id, int r)
        {
            // Copies the non-null representer cells of row r into every collection entry whose
            // client matches the row's ID cell. Returns true when at least one value was copied.
            bool sw = false;
            for (int ii = 0; ii < outputDoc.RCollection.Count; ii++)
            {
                if (dataGridView1.Rows[r].Cells[id].Value != null && outputDoc.RCollection[ii].Client == dataGridView1.Rows[r].Cells[id].Value.ToString())
                {
                    if (dataGridView1.Rows[r].Cells[col1].Value != null)
                    {
                        outputDoc.RCollection[ii].Representer[0] = dataGridView1.Rows[r].Cells[col1].Value.ToString();
                        sw = true;
                    }
                    if (dataGridView1.Rows[r].Cells[col2].Value != null)
                    {
                        outputDoc.RCollection[ii].Representer[1] = dataGridView1.Rows[r].Cells[col2].Value.ToString();
                        sw = true;
                    }
                }
            }
            return sw;
        }

        #endregion

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Records the clicked column for GetSelectedColumnName. With Alt held, listeners are
            // told as well.
            this.columnIndex = e.ColumnIndex;

            if ((this.altKeyDown) && (this._resetframetext != null))
            {
                this._resetframetext(null, null);
            }
        }

        internal void GetCurrent(ref int rowIndex, ref int columnIndex)
        {
            // First selected cell in row-major order. The ref arguments stay as passed, which
            // callers set to -1, when nothing is selected.
            for (int ii = 0; ii < this.dataGridView1.RowCount; ii++)
            {
                for (int jj = 0; jj < this.dataGridView1.ColumnCount; jj++)
                {
                    if (dataGridView1.Rows[ii].Cells[jj].Selected)
                    {
                        rowIndex = ii;
                        columnIndex = jj;
                        return;
                    }
                }
            }
        }

        public void return_SelectionChanged(int cn,int cr,int lastsig)
        {
            try
            {
                // A negative cn selects the whole row cr, and otherwise the cell (cn, cr) is
                // selected. lastsig 0 also replays CellEnter for that position. Errors are logged
                // at error level.
                if (cn < 0)//行
                {
                    dataGridView1.Rows[cr].Selected = true;
                }
                else if (cn >= 0)//セル
                {
                    dataGridView1[cn, cr].Selected = true;
                }
                if (lastsig == 0)
                {
                    object sender = new object();
                    DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(cn, cr);
                    dataGridView1_CellEnter(sender, e);
                }
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "FrameDataWindow return_SelectionChanged() {0}", ex.Message);
            }
        }
        
        public void return_Replace(int indexRow,int indexCol,string ProposedValue)
        {
            // An undo point is taken before the write unless rowCountChange is set, and
            // rowCountChange is cleared either way.
            if (!this.rowCountChange)
                this.dataGridView1.MakeUndoPg();
            this.rowCountChange = false;
            this.dataGridView1.Rows[indexRow].Cells[indexCol].Value = ProposedValue;
        }

        public void return_ReplaceNull(int indexRow,int indexCol)
        {
            // Blanks the cell with an empty string rather than null.
            this.dataGridView1.Rows[indexRow].Cells[indexCol].Value = string.Empty;
        }
        /// <summary>
        /// データベース画面に行追加をしたとき呼び出されるメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The first row added to an unlinked document links it: INNER in reference mode, OUTER
            // otherwise.
            if ((this.ActiveDocument != null) && (this.ActiveDocument.DbLinkType  == DBLink.NONE.ToString()))
            {
                this.ActiveDocument.DbLinkType =
                    UserSettings.Current.ReferenceDBSetting ?
                        DBLink.INNER.ToString() : DBLink.OUTER.ToString();
            }
            if (this.beforeRowCount != this.afterRowCount)
            {
                this.rowCountChange = true;
            }
            else
            {
                this.rowCountChange = false;
            }
            // Commands.dbTable points at the whole grid table, not a one-row copy as
            // SetCurrentTable makes, and the title list is rebuilt.
            Commands.dbTable = this.dataGridView1.Table;
            this.ColmunsNameList();
        }
        /// <summary>
        /// フレームテキストの行数が０になる場合データソースのリンク形式を設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // In reference mode, a document returns to NONE once the table has no rows and no
            // titles are left.
            if ((this.ActiveDocument != null) &&  (Table.DataTable.Rows.Count <= 0) && (this.ColmunsName.Count == 0)
                && UserSettings.Current.ReferenceDBSetting)
            {
                this.ActiveDocument.DbLinkType = DBLink.NONE.ToString();
            }
            Commands.dbTable = this.dataGridView1.Table;
            this.ColmunsNameList();
        }

        internal void DBReflesh(DataTable orgDt)
        {
            // The given table is bound and the grid's table state is reset. _table follows through
            // dataGridView1_TableChanged.
            this.GridView.Table = orgDt;
            this.GridView.ResetDataTable();
        }

        internal List<int> GetAllCopies()
        {
            // One 0 per data row, excluding the new-entry row. Example: 4 grid rows give [0, 0,
            // 0].
            List<int> list = new List<int>();
            for (int ii = 0; ii < ((dataGridView1).Rows.Count - 1); ii++)
            {
                list.Add(0);
            }
            return list;
        }



        private void ImportProgressView()
        {
            // ShowDialog here runs on the BackgroundWorker thread, not on the form's thread.
            ImportProgressConfig config = new ImportProgressConfig();
            ProgressDialog dialog = new ProgressDialog(config);
            dialog.ShowDialog();
        }


        private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Same Alt-only test as in dataGridView1_KeyDown, but applied on key release and
            // without the menuOpen check.
            if ((e.KeyData ^ e.KeyCode) == Keys.Alt)
            {
                altKeyDown = true;
            }
            else
            {
                altKeyDown = false;
            }
        }

        private void menuImport_DropDownOpened(object sender, EventArgs e)
        {
            ImportMenuEableDisable();
        }

        private void menuFile_DropDownOpened(object sender, EventArgs e)
        {
            // Export and delete are enabled only when the table has rows and at least one title.
            if ((Table.DataTable.Rows.Count > 0) && (this.ColmunsName.Count > 0) )
            {
                menuFileSave.Enabled = true;
                menuFileNew.Enabled = true;
            }
            else
            {
                menuFileSave.Enabled = false;
                menuFileNew.Enabled = false;
            }
        }

        private void menuEdit_DropDownOpened(object sender, EventArgs e)
        {
            // LABEL_CREATE_LITE manages only the Find item, and other product types use the full
            // rule set.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                EditMenueEableDisableLITE();
            }
            else
            {
                EditMenueEableDisable();
            }
        }

        private void EditMenueEableDisableLITE()
        {
            int rowIndex = -1;
            int columnIndex = -1;

            GetCurrent(ref rowIndex, ref columnIndex);

            int selectedRow = wrapperDataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected);

            // Find is off when the wrapper grid has no focus and the context menu is hidden, or
            // when it has fewer than 2 rows. In every other case it is on.
            if (!this.wrapperDataGridView.Focused && !this.frameContextMenuStrip.Visible)
            {
                menuEditFind.Enabled = false;
                return;
            }
            if (this.wrapperDataGridView.Rows.Count < 2)
            {
                menuEditFind.Enabled = false;
                return;
            }
            if (selectedRow > 0)
            {
                menuEditFind.Enabled = true;
                return;
            } 
            if (columnIndex < ConfigSettings.FrameTable.DataColumnFirstIndex)
            {
                menuEditFind.Enabled = true;
                return;
            }
            menuEditFind.Enabled = true;
        }

        private void EditMenueEableDisable()
        {
            int rowIndex = -1;
            int columnIndex = -1;

            // Edit menu state follows the same order of rules as the context menu. Undo and redo
            // follow the grid's CanUndo and CanRedo except when unfocused, and Delete uses
            // menuDeleteStatusCheck, so a lone selected last row cannot be deleted.
            GetCurrent(ref rowIndex, ref columnIndex);
            bool deleteFlag = menuDeleteStatusCheck();

            int selectedRow = dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);

            if (!this.dataGridView1.Focused && !this.frameContextMenuStrip.Visible)
            {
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
            if (this.dataGridView1.Rows.Count < 2)
            {
                menuEditUndo.Enabled = this.dataGridView1.CanUndo;
                menuEditRedo.Enabled = this.dataGridView1.CanRedo;
                menuEditCut.Enabled = false;
                menuEditCopy.Enabled = false;
                menuEditPaste.Enabled = false;
                menuEditClear.Enabled = false;
                menuEditDelete.Enabled = false;
                menuEditColumnSettings.Enabled = true;
                menuEditFind.Enabled = false;
                menuEditReplace.Enabled = false;
                return;
            }
            if (this.QueryExecute)
            {
                menuEditUndo.Enabled = this.dataGridView1.CanUndo;
                menuEditRedo.Enabled = this.dataGridView1.CanRedo;
                menuEditCut.Enabled = this.CanEdit();
                menuEditCopy.Enabled = this.CanEdit();
                menuEditPaste.Enabled = this.dataGridView1.CanPaste;
                menuEditClear.Enabled = this.CanEdit();
                menuEditColumnSettings.Enabled = true;

                menuEditFind.Enabled = true;
                menuEditReplace.Enabled = true;
                // In query mode with column-header selection, delete stays off.
                if (this.QueryExecute && this.dataGridView1.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
                {
                    menuEditDelete.Enabled = false;
                }
                else
                {
                    menuEditDelete.Enabled = deleteFlag;
                }
                return;
            }

            if (selectedRow > 0)
            {
                menuEditUndo.Enabled = this.dataGridView1.CanUndo;
                menuEditRedo.Enabled = this.dataGridView1.CanRedo;
                menuEditCut.Enabled = this.CanEdit();
                menuEditCopy.Enabled = this.CanEdit();
                menuEditPaste.Enabled = this.dataGridView1.CanPaste;
                menuEditClear.Enabled = this.CanEdit();
                menuEditDelete.Enabled = deleteFlag;
                menuEditColumnSettings.Enabled = false;
                menuEditFind.Enabled = true;
                menuEditReplace.Enabled = true;
                return;
            }

            // A current cell in a control column allows no clipboard, clear, delete or title
            // change, but find and replace stay available.
            if (columnIndex < ConfigSettings.FrameTable.DataColumnFirstIndex)
            {
                menuEditUndo.Enabled = this.dataGridView1.CanUndo;
                menuEditRedo.Enabled = this.dataGridView1.CanRedo;
                menuEditCut.Enabled = false;
                menuEditCopy.Enabled = false;
                menuEditPaste.Enabled = false;
                menuEditClear.Enabled = false;
                menuEditDelete.Enabled = false;
                menuEditColumnSettings.Enabled = false;
                menuEditFind.Enabled = true;
                menuEditReplace.Enabled = true;
                return;
            }

            menuEditUndo.Enabled = this.dataGridView1.CanUndo;
            menuEditRedo.Enabled = this.dataGridView1.CanRedo;
            menuEditCut.Enabled = this.CanEdit();
            menuEditCopy.Enabled = this.CanEdit();
            menuEditPaste.Enabled = this.dataGridView1.CanPaste;
            menuEditClear.Enabled = this.CanEdit();
            menuEditDelete.Enabled = deleteFlag;
            menuEditColumnSettings.Enabled = true;
            menuEditFind.Enabled = true;
            menuEditReplace.Enabled = true;

        }

        /// <summary>
        /// 最終行のみが選択されているときは削除できないようにする処理
        /// </summary>
        private bool menuDeleteStatusCheck()
        {
            // Starts from the grid's CanDelete and turns false only when exactly one row is
            // selected and that row is the last one.
            bool flg = this.dataGridView1.CanDelete;
            if (this.dataGridView1.SelectedRows.Count == 1)
            {
                for (int ii = 0; ii < this.dataGridView1.SelectedRows.Count; ii++)
                {
                    if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.SelectedRows[ii].Index)
                    {
                        flg = false;
                        break;
                    }
                }
            }
            return flg;
        }

        /// <summary>
        /// セルの値が変更されたときに編集位置を反映する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignored while events are stopped. Only data rows (up to Rows.Count-2) move the tool
            // manager's current index.
            if (this.eventStop) return;

            if (e.RowIndex <= dataGridView1.Rows.Count - 2 && e.RowIndex >= 0)
            {
                this.TManager.GridCurrentIndex = e.RowIndex;
            }
            try
            {
                try
                {
                    // EndEdit runs between DetachEvent and AttachEvent, so value changes it causes
                    // return at the top instead of running this handler again. AttachEvent sits in
                    // finally, so the count stays balanced.
                    this.DetachEvent();
                    this.dataGridView1.EndEdit();
                }
                catch
                {
                }
            }
            finally 
            { 
                this.AttachEvent(); 
            }
            //データグリッドのセル内文字列の操作時に
            //DB編集画面の文字列も変更するようにした
            if (_resetframetext != null)
            {
                _resetframetext(null, null);
            }

        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // While a cell is in edit mode, the context menu is removed and the clipboard, find,
            // replace, undo and redo items are disabled. CellEndEdit puts the context menu back
            // except on the last row, and the Edit menu is recomputed when it next opens.
            this.dataGridView1.ContextMenuStrip = null;
            this.menuFrameCopy.Enabled = false;
            this.menuFramePaste.Enabled = false;
            this.menuFrameCut.Enabled = false;

            this.menuEditCopy.Enabled = false;
            this.menuEditPaste.Enabled = false;
            this.menuEditCut.Enabled = false;
            this.menuEditFind.Enabled = false;
            this.menuEditReplace.Enabled = false;
            this.menuEditRedo.Enabled = false;
            this.menuEditUndo.Enabled = false;
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After editing the last row, the context menu stays detached.
            if (this.dataGridView1.Rows.Count - 1 != e.RowIndex)
            {
                this.dataGridView1.ContextMenuStrip = this.frameContextMenuStrip;
            }
        }

        /// <summary>
        /// ソート機能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wrapperDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A table without rows does nothing. Otherwise the wrapper grid's current row order is
            // snapshotted and copied by position into a clone of _table, so the main grid follows
            // the wrapper order.
            if (this._table.DataTable.Rows.Count == 0)
            {
                return;
            }
            this.dtBackUp = WrapperClone();
            
            try
            {
                FrameTable newTable = this._table.Clone();
                for (int ii = 0; ii < this.dtBackUp.Rows.Count; ii++)
                {
                    for (int jj = 0; jj < this.dtBackUp.Columns.Count; jj++)
                    {
                        newTable.DataTable.Rows[ii][jj] = this.dtBackUp.Rows[ii][jj];
                    }
                }
                this._table = newTable;
            }
            catch
            {
                // A failed clone or copy shows an error and leaves _table and the main grid
                // unchanged.
                FrameTable newTable = this._table;
                System.Windows.Forms.MessageBox.Show(EvvoDex.Template.Properties.Resources.Message_CloneError, EvvoDex.Template.Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            try
            {
                // CellEnter is detached while the main grid is rebound, so the rebinding does not
                // publish a selection. The finally block adds it back.
                this.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(dataGridView1_CellEnter);
                this.dataGridView1.Table = this._table.DataTable;
            }
            catch { }
            finally
            {
                this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
            }
            // The main grid is then moved to the wrapper's current row, and listeners are told.
            if (this.wrapperDataGridView.CurrentCell != null)
            {
                this.SetCurrentCell(wrapperDataGridView.CurrentCell.RowIndex);
            }
            

            //データグリッドのセル内文字列の操作時に
            //DB編集画面の文字列も変更するようにした
            if (_resetframetext != null)
            {
                _resetframetext(null, EventArgs.Empty);
            }


        }

        internal int GetSelectedCulmnIndex(string columnName)
        {
            // Returns the first data column whose cleaned title equals columnName, or the first
            // data column when none matches.
            for(int ii = ConfigSettings.FrameTable.DataColumnFirstIndex; ii<dataGridView1.Columns.Count;ii++)
            {
                string str = Printing.PrintCommonMethod.RejectColmunHeader(dataGridView1.Columns[ii].HeaderText);
                if(columnName == str)
                {
                    return ii;
                }
            }
            return ConfigSettings.FrameTable.DataColumnFirstIndex;
        }

        internal void MyRefresh()
        {
            // Points Commands.dbTable at the whole grid table.
            Commands.dbTable = this.dataGridView1.Table;
        }

        internal bool CheckTargetCombination()
        {
            return true;
        }

        internal bool CheckPrintInfotCombination()
        {
            return true;
        }

        private void FrameDataWindow_Resize(object sender, EventArgs e)
        {
            // Remembers whether the window was maximized. Minimizing from the maximized state sets
            // maxiSizeReturn for DataWindowOpen.
            if (this.WindowState == FormWindowState.Minimized && this.beforMaxSize)
            {
                this.maxiSizeReturn = true;
            }
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.beforMaxSize = true;
            }
            else
            {
                this.beforMaxSize = false;
            }
        }

        /// <summary>
        /// 最小化されている場合は元の状態に戻し、それ以外はアクティブにします。
        /// </summary>
        public void DataWindowOpen()
        {
            // maxiSizeReturn is used once and then cleared, so the next restore from minimized
            // goes to Normal unless the window is maximized again.
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (this.maxiSizeReturn)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
                this.maxiSizeReturn = false;
            }
            else
            {
                this.Activate();
            }
        }

        private void SetCurrentCellEnter(bool changecell)
        {
            // With changecell, the current cell moves one row down and back, which re-enters it;
            // on the last row it returns without moving. Without changecell, CellEnter is replayed
            // for the current cell, or for (0, 0) when none, so the current row is republished.
            if (changecell)
            {
                int column = this.dataGridView1.CurrentCell.ColumnIndex;
                int row = this.dataGridView1.CurrentCell.RowIndex;
                if (this.dataGridView1.CurrentCell != null)
                {
                    if (this.dataGridView1.CurrentCell.RowIndex == this.dataGridView1.Rows.Count - 1)
                    {
                        return;
                    }
                    this.dataGridView1.CurrentCell = this.dataGridView1.Rows[row + 1].Cells[column];
                    this.dataGridView1.CurrentCell = this.dataGridView1.Rows[row].Cells[column];
                    dataGridView1_CellEnter(null, new DataGridViewCellEventArgs(column, row));
                    return;
                }
                dataGridView1_CellEnter(null, new DataGridViewCellEventArgs(0, 0));
                return;
            }
            if (this.dataGridView1.CurrentCell != null)
            {
                dataGridView1_CellEnter(null, new DataGridViewCellEventArgs(this.dataGridView1.CurrentCell.ColumnIndex, this.dataGridView1.CurrentCell.RowIndex));
            }
            else
            {
                dataGridView1_CellEnter(null, new DataGridViewCellEventArgs(0, 0));
            }
        }

        /// <summary>
        /// 確認せずにデータベースをクリアします。
        /// </summary>
        public void ClearDBWithoutConfirming()
        {
            // Outside LABEL_CREATE_LITE the grid is emptied without a save prompt. DbNew is set to
            // true in every case.
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this.dataGridView1.FileNew();
                this.dataGridView1.IsModified = false;
            }
            DbNew = true;
        }

        private void menuStrip1_MenuActivate(object sender, EventArgs e)
        {
            // Opening the menu strip clears altKeyDown, so a pending Alt state does not block
            // CellEnter after the menu has been used.
            this.menuOpen = true;
            this.altKeyDown = false;
        }

        private void menuStrip1_MenuDeactivate(object sender, EventArgs e)
        {
            this.menuOpen = false;
        }

        internal void DBUpdate(DataTable newTable)
        {
            // The new table goes into a clone, so the Table setter rebinds, and then UpdateTable
            // listeners are told. A failure shows the clone error message and leaves the table as
            // it was.
            try
            {
                FrameTable table = this.Table.Clone();
                table.DataTable = newTable;
                this.Table = table;
                _updateTable(null, null);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(EvvoDex.Template.Properties.Resources.Message_CloneError, EvvoDex.Template.Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool OnlyLastRowSelected()
        {
            // True only when exactly one row is selected and it is the last one.
            if (this.dataGridView1.SelectedRows.Count == 1)
            {
                for (int ii = 0; ii < this.dataGridView1.SelectedRows.Count; ii++)
                {
                    if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.SelectedRows[ii].Index)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal void ChangeView()
        {
            // Applies the menu and read-only layout for the current ReferenceDBSetting.
            SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);
        }

        private void FrameDataWindow_Deactivate(object sender, EventArgs e)
        {
            // Any cell edit still open is committed when the window loses activation, and
            // listeners are then told.
            this.dataGridView1.EndEdit();
            if (_resetframetext != null)
            {
                _resetframetext(null, EventArgs.Empty);
            }
        }

        private void dataGridView1_ColumnTitleChanged(object sender, FrameDataGridView.ColumnTitleChangedEventArgs e)
        {
            // Listeners are told whenever a column title changes.
            if (_resetframetext != null)
            {
                _resetframetext(null, null);
            }
        }

        #region 印刷設定との連携
        /// <summary>
        /// 印刷部数指定チェック
        /// </summary>
        /// <returns></returns>
        internal bool CheckCopyNumDBRecord()
        {
            // 印刷部数
            bool check = true;
            // 0チェック
            bool notPrintCheck = true;
            int temp;

            // Returns true at once unless copies are taken from the record. Each ticked row
            // (column 0 "TRUE") needs a positive integer in column 2, and a blank, zero, negative
            // or non-number makes check false. Example: ticked counts 2 and blank turn false into
            // true without a warning, while blank and 0 give the warning and false.
            try
            {
                // 部数指定
                if (this.PrintInfo == null || this.PrintInfo.CopiesFromRecordNum == false)
                {
                    return true;
                }

                // 空欄でない場合
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (this.dataGridView1.Rows[i].Cells[0].Value != null && this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
                    {
                        if (this.dataGridView1.Rows[i].Cells[2].Value == null || this.dataGridView1.Rows[i].Cells[2].Value.ToString() == string.Empty)
                        {
                            check = false;
                        }
                        else
                        {
                            try
                            {
                                temp = int.Parse(this.dataGridView1.Rows[i].Cells[2].Value.ToString());
                                if (temp > 0)
                                {
                                    notPrintCheck = false;
                                }
                                else
                                {
                                    check = false;
                                }
                            }
                            catch
                            {
                                check = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An unexpected exception is written to the console and counts as a failed check.
                Console.WriteLine(string.Format("FrameDataWindow::CheckCopyNumDBRecord() : catch Exception : {0}", ex.Message));
                check = false;
            }
            if (check == false)
            {
                if (notPrintCheck)
                {
                    string errorMessage = Printing.PrintErrorMessage.GetErrorMessage(Printing.PrintCommonExeption.ErrorCode.Error_NotPrintableRecordFromDB);
                    MessageBox.Show(errorMessage, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The warning appears only when no ticked row has a positive count.
                    check = true;
                }
            }
            return check;
        }

        /// <summary>
        /// ドキュメントの情報を画面に反映します。
        /// </summary>
        internal void InfoRefrection()
        {
            // Applies the current ReferenceDBSetting to the menus and grids, in the same way as
            // ChangeView.
            this.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);
        }

        /// <summary>
        /// 編集フラグが残っていても、レコードも列タイトルもないときは未編集に戻します。
        /// </summary>
        public void IsModifyCheck()
        {
            // The flag is cleared only when the grid has at most one row, counting one more in
            // query mode, and every data title is blank after RejectColmunHeader. Example: one row
            // with QueryExecute counts as 2, so the flag stays set.
            if (dataGridView1.IsModified)
            {
                bool namepalteIrosu = true;
                if (dataGridView1.Rows.Count + (QueryExecute ? 1 : 0) > 1)
                {
                    namepalteIrosu = false;
                }

                bool mergeIrosu = true;
                for (int i = ConfigSettings.FrameTable.DataColumnFirstIndex; i < dataGridView1.Columns.Count; i++)
                {
                    string after = Printing.PrintCommonMethod.RejectColmunHeader(dataGridView1.Columns[i].HeaderText);
                    if (after != string.Empty)
                    {
                        mergeIrosu = false;
                        break;
                    }
                }
                if (mergeIrosu)
                {
                    if (namepalteIrosu)
                    {
                        dataGridView1.IsModified = false;
                    }
                }
            }
        }

        /// <summary>
        /// 印刷対象列と印刷部数列の内容を印刷設定(レコード範囲と部数)に写します。データの値は変えません。
        /// </summary>
        internal void MargePrintFromDB()
        {
            if (this.PrintInfo == null) return;
            List<int> recordNumberList = new List<int>();
            List<int> copiesList = new List<int>();

            // Record numbers are 1-based grid positions, so row 0 becomes 1. Only visible ticked
            // rows count. A copies entry is added for every row whose copies cell is non-null;
            // a blank or unparsable count is stored as 0.
            for (int i = 0; i < GetRowCount(); i++)
            {
                object target = this.dataGridView1.Rows[i].Cells[0].Value;
                if (this.dataGridView1.Rows[i].Visible && target != null && target.ToString().ToUpper() == "TRUE")
                {
                    recordNumberList.Add(i + 1);
                }
                object copies = this.dataGridView1.Rows[i].Cells[2].Value;
                if (copies != null)
                {
                    int copiesNum = 0;
                    int.TryParse(copies.ToString(), out copiesNum);
                    copiesList.Add(copiesNum);
                }
            }

            // RemakeSentence turns the record numbers into the range text. A non-empty range also
            // ticks record selection, while an empty one leaves that setting as it was.
            String sentence = Printing.PrintCommonMethod.RemakeSentence(recordNumberList);
            PrintInfo.RecordRangeWord = sentence;

            if (sentence != String.Empty)
                PrintInfo.RecordSelectCheckState = true;

            // The copy list replaces CopiesTemp even when it is empty.
            PrintInfo.CopiesTemp = copiesList;

            // With copies taken from each record, copies from a DB column are switched off and the
            // target column is cleared.
            if (PrintInfo.CopiesFromRecordNum)
            {
                PrintInfo.CopiesFromDBNum = false;
                PrintInfo.DbPrintTargetColmun = String.Empty;
            }
        }

        /// <summary>
        /// 先引き後引きの代理店名が現在の代理店につくのか確認し、
        /// Representationコレクションをセットします。
        /// </summary>
        /// <param name="rCollection"></param>
        internal void SetRepFromDB(Representation.RepresentCollection rCollection, string idColumn, int rep1, int rep2)
        {
            // The ID column is the first data column whose cleaned title equals idColumn, or 0
            // when none does. Rows are walked from the last data row back to 0.
            int idColmun = 0;
            for (int i = ConfigSettings.FrameTable.DataColumnFirstIndex; i < dataGridView1.Columns.Count; i++)
            {
                String ColuminName = Printing.PrintCommonMethod.RejectColmunHeader(dataGridView1.Columns[i].HeaderText);
                if (ColuminName.Trim() == idColumn)
                {
                    idColmun = i;
                    break;
                }
            }

            // Rows past the end of the table (the new-row line) are skipped.
            for (int i = Math.Min(GetRowCount(), dataGridView1.Table.Rows.Count - 1); i >= 0; i--)
            {
                // A client already in the collection gets both representers refreshed from columns
                // rep1 and rep2, and it is removed when both end up empty. Otherwise a new entry
                // is added unless both computed representer strings are empty.
                if (dataGridView1.Rows[i].Cells[idColmun].Value != null)
                {
                    Representation.Representation rep = rCollection.Find(dataGridView1.Rows[i].Cells[idColmun].Value.ToString());
                    if (rep != null)
                    {
                        // A representer equal to the record's own client counts as none.
                        if (dataGridView1.Table.Rows[i].ItemArray[rep1] != null && rep.Client != dataGridView1.Table.Rows[i].ItemArray[rep1].ToString())
                        {
                            rep.Representer[0] = dataGridView1.Table.Rows[i].ItemArray[rep1].ToString();
                        }
                        else
                        {
                            rep.Representer[0] = string.Empty;
                        }
                        if (dataGridView1.Table.Rows[i].ItemArray[rep2] != null && rep.Client != dataGridView1.Table.Rows[i].ItemArray[rep2].ToString())
                        {
                            rep.Representer[1] = dataGridView1.Table.Rows[i].ItemArray[rep2].ToString();
                        }
                        else
                        {
                            rep.Representer[1] = string.Empty;
                        }
                        if (rep.Representer[0] == string.Empty && rep.Representer[1] == string.Empty) rCollection.Remove(rep);
                    }
                    else
                    {
                        // A representer equal to the row's own ID is stored as empty, and a null
                        // cell leaves its slot null.
                        string[] repStrings = new string[2];
                        if (dataGridView1.Rows[i].Cells[rep1].Value != null)
                        {
                            if (dataGridView1.Rows[i].Cells[idColmun].Value.ToString() != dataGridView1.Rows[i].Cells[rep1].Value.ToString())
                            {
                                repStrings[0] = dataGridView1.Rows[i].Cells[rep1].Value.ToString();
                            }
                            else
                            {
                                repStrings[0] = string.Empty;
                            }
                        }
                        if (dataGridView1.Rows[i].Cells[rep2].Value != null)
                        {
                            if (dataGridView1.Rows[i].Cells[idColmun].Value.ToString() != dataGridView1.Rows[i].Cells[rep2].Value.ToString())
                            {
                                repStrings[1] = dataGridView1.Rows[i].Cells[rep2].Value.ToString();
                            }
                            else
                            {
                                repStrings[1] = string.Empty;
                            }
                        }
                        if (repStrings[0] != string.Empty || repStrings[1] != string.Empty)
                        {
                            rCollection.Add(dataGridView1.Rows[i].Cells[idColmun].Value.ToString(), repStrings);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
