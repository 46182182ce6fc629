/*
 * Declares the state of a Windows Forms window for editing a frame's table data. It holds
 * constants for limits and for title-bar and menu captions, and references to the menus, toolbar,
 * grids and query controls. It also keeps the flags, counters, event handlers and background
 * workers that the form's logic reads and writes. No field gets a non-default starting value: the
 * explicit initializers all set zero. The only behaviour here is Dispose, which releases the
 * component container before handing off to the base Form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Soap;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Image;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Database;

namespace EvvoDex.Template.Database
{
	/// <summary>
	/// フレームの表データ編集フォーム
	/// </summary>
	public partial class ImageFrameWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// クエリで取得できるデータの件数
		/// </summary>
		private const int queryDataMax = 5;

		/// <summary>
		/// クエリで扱うカラムの最大数
		/// </summary>
		private const int cardColumnLimit = 60;

		/// <summary>
		/// 外部データベース参照時のタイトルバー文字列
		/// </summary>
		private const string INNNER_DB_TEXT = "データベース編集画面";
		/// <summary>
		/// Second title-bar caption, paired with INNNER_DB_TEXT so the window title can show which
		/// of the two database modes is active.
		/// </summary>
		private const string OUT_DB_TEXT = "データベース確認画面";

		/// <summary>
		/// データベースボタン配置用定数
		/// </summary>
		private const string InnnerDBImportMenu = "データベースインポート(&I)...";
		private const string OuterDBImportMenu = "データベース参照(&R)...";

		/// <summary>
		/// 行インデックスの最小値
		/// </summary>
		private const int rowIndexMin = 2;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// フレーム表を表示するコントロール
		/// </summary>
		public EvvoDex.Library.Controls.FrameDataGridView dataGridView1;
		/// <summary>
		/// Main menu bar and its File and Edit commands; these are control references that stay
		/// null until the form's controls are created.
		/// </summary>
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuFileNew;
		private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
		private System.Windows.Forms.ToolStripMenuItem menuFileSave;
		private System.Windows.Forms.ToolStripMenuItem menuFileExit;
		private System.Windows.Forms.ToolStripMenuItem menuEdit;
		private System.Windows.Forms.ToolStripMenuItem menuEditUndo;
		private System.Windows.Forms.ToolStripMenuItem menuEditRedo;
		private System.Windows.Forms.ToolStripMenuItem menuEditCut;
		private System.Windows.Forms.ToolStripMenuItem menuEditCopy;
		private System.Windows.Forms.ToolStripMenuItem menuEditPaste;
		private System.Windows.Forms.ToolStripMenuItem menuEditDelete;

		/// <summary>
		/// Toolbar buttons whose names mirror the File and Edit menu items above.
		/// </summary>
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolFileNew;
		private System.Windows.Forms.ToolStripButton toolFileOpen;
		private System.Windows.Forms.ToolStripButton toolFileSave;
		private System.Windows.Forms.ToolStripButton toolEditCut;
		private System.Windows.Forms.ToolStripButton toolEditCopy;
		private System.Windows.Forms.ToolStripButton toolEditPaste;
		private System.Windows.Forms.ToolStripButton toolEditUndo;
		private System.Windows.Forms.ToolStripButton toolEditRedo;
		/// <summary>
		/// Container that hosts the menu and tool strips so they can dock around the grid.
		/// </summary>
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		/// <summary>
		/// Import submenu with separate entries for importing a cell, a row or a column.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuImport;
		private System.Windows.Forms.ToolStripMenuItem menuImportCell;
		private System.Windows.Forms.ToolStripMenuItem menuImportRow;
		private System.Windows.Forms.ToolStripMenuItem menuImportColumn;
		private System.Windows.Forms.ToolStripMenuItem menuEditClear;
		private System.Windows.Forms.ToolStripMenuItem menuEditFind;
		private System.Windows.Forms.ToolStripMenuItem menuEditReplace;
		private System.Windows.Forms.ToolStripMenuItem menuEditColumnSettings;
		/// <summary>
		/// Right-click menu for the frame grid, offering cut, copy, paste, insert (cell, row or
		/// column), delete, clear and column settings, grouped by the separators declared among
		/// these fields.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip frameContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem menuFrameCut;
		private System.Windows.Forms.ToolStripMenuItem menuFrameCopy;
		private System.Windows.Forms.ToolStripMenuItem menuFramePaste;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem menuFrameInsert;
		private System.Windows.Forms.ToolStripMenuItem menuFrameDelete;
		private System.Windows.Forms.ToolStripMenuItem menuFrameClear;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem menuFrameColumnSettings;
		private System.Windows.Forms.ToolStripMenuItem menuFrameInsertCell;
		private System.Windows.Forms.ToolStripMenuItem menuFrameInsertRow;
		private System.Windows.Forms.ToolStripMenuItem menuFrameInsertColumn;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem optionToolStripMenuItem;

		/// <summary>
		/// Controls of the query panel: a grid of query conditions, saved-query selection, AND/OR
		/// choice, count labels and buttons for reload, run, delete and check handling.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.DataGridView queryDataGridView;
		private System.Windows.Forms.Button queryDeleate;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ComboBox queryNameComboBox;
		private System.Windows.Forms.CheckBox saveQueryCheckBox;
		private System.Windows.Forms.Label totalNumLabel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label selectNumLabel;
		/// <summary>
		/// Public, unlike its neighbours, so code outside the form can read or set this checkbox
		/// directly.
		/// </summary>
		public System.Windows.Forms.CheckBox setCopiesCheckBox;
		private System.Windows.Forms.Button ReloadDB;
		private System.Windows.Forms.Button queryStart;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton orRadioButton;
		private System.Windows.Forms.RadioButton andRadioButton;
		private System.Windows.Forms.Button selectReverseButton;
		private System.Windows.Forms.Button checkOffButton;
		/// <summary>
		/// Print-related menu items and a separate context menu for checking rows on and off and
		/// setting or clearing copy counts.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem setCopiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setCopiesNumToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem checkOnMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkOffMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyTotalSettingMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearCopiesToolStripMenuItem;
		private System.Windows.Forms.Button CopiesClearButton;
		private System.Windows.Forms.Panel queryPanel;
		/// <summary>
		/// Typed columns for the query grid, alternating combo-box and text-box columns.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        /// <summary>
        /// 編集前の表データのバックアップ
        /// </summary>
        private DataTable tableBackUp;
        /// <summary>
        /// Public flag that outside code can set; it defaults to false.
        /// </summary>
        public bool eventStop;
		/// <summary>
		/// ヘッダカラムのカラム数を編集し終わった
		/// </summary>
		private bool fileNew;
		/// <summary>
		/// Flag that starts false; it is separate from queryColumnDelete, so deletions in the frame
		/// table and in the query grid can be tracked independently.
		/// </summary>
		private bool colmunDelete;
		/// <summary>
		/// Query-grid counterpart of colmunDelete, also false until set.
		/// </summary>
		private bool queryColumnDelete;
        /// <summary>
		/// クエリの実行を行うかどうか
		/// </summary>
		private bool queryExecute;

        /// <summary>
        /// フレームを再配置するイベントハンドラ
        /// </summary>
        private EventHandler frameRelocateHandler;
        /// <summary>
        /// クエリで取得した　一クリック処理は複数実行しないように
        /// </summary>
        private bool oneClick;
        /// <summary>
        /// 取得したクエリ結果
        /// </summary>
		private List<int> queryRowIndex;
		/// <summary>
		/// 前回のコピー設定情報
		/// </summary>
		private CustomSettingInfo printInfo;
		/// <summary>
		/// Flag that starts false; its name differs in casing from the other private flags but it
		/// is an ordinary instance field.
		/// </summary>
		private bool SetChangeFlag;
		/// <summary>
		/// alt、ctrlキーを触って、メニューを非表示に来ないように
		/// </summary>
		private bool altKeyDown;
        /// <summary>
		/// フレーム編集メニューを表示している
		/// </summary>
		private bool menuOpen;
		/// <summary>
		/// カラム数編集でカラム数を記憶しておく
		/// </summary>
        private int columnsCount;
        /// <summary>
        /// 編集するフレーム
        /// </summary>
        private EvvoDex.Core.Parts.Frames.FrameTable _table;
        /// <summary>
        /// 編集中のドキュメント
        /// </summary>
        private Document activeDocument;
        /// <summary>
        /// 右クリックでポップアップメニューを起動
        /// </summary>
        private bool rightClick;
        /// <summary>
        /// ctrlキーを押しながら、複数セルの選択
        /// </summary>
        private bool ctrlPress;
        /// <summary>
        /// 右クリックした行セル
        /// </summary>
        private int rightSelectedRow;
        /// <summary>
        /// Column half of the right-clicked cell position; with rightSelectedRow it locates the
        /// cell under the context menu, and both start at zero.
        /// </summary>
        private int rightSelectedCell;
        /// <summary>
        /// ユーザ権限
        /// </summary>
        private AuthorityManagement aManage;
        /// <summary>
        /// データベースの「参照」「編集」を分けるフラグ
        /// </summary>
        private bool bDBOpen;
        /// <summary>
        /// カレント行を設定できる
        /// </summary>
        private bool currentMove;
        /// <summary>
        /// ツール管理クラス
        /// </summary>
        private ToolManager tManager;
		/// <summary>
		/// 独自設定デフォルトファイルを確認する
		/// </summary>
		private bool dBInfoExp;
        /// <summary>
        /// アルファベットを消す
        /// </summary>
        private EventHandler alphabetClearHandler;
        /// <summary>
        /// Two further handler slots alongside the named ones; they are null until a handler is
        /// assigned.
        /// </summary>
        private EventHandler auxiliaryHandler1;
        /// <summary>
        /// Second of the two auxiliary handler slots, also null until assigned.
        /// </summary>
        private EventHandler auxiliaryHandler2;
        /// <summary>
        /// 文字色セレクト
        /// </summary>
        private EventHandler fontColorSelectHandler;
        /// <summary>
		/// アンダーラインセレクト
        /// </summary>
        private EventHandler underlineSelectHandler;
        /// <summary>
		/// 斜体セレクト
        /// </summary>
        private EventHandler italicSelectHandler;
        /// <summary>
		/// ボールドセレクト
        /// </summary>
        private EventHandler boldSelectHandler;
        /// <summary>
		/// 取り消し線セレクト
        /// </summary>
        private EventHandler strikeoutSelectHandler;
        /// <summary>
		/// クエリをバックグランドで行う
		/// </summary>
		private System.ComponentModel.BackgroundWorker bgWorker;
		/// <summary>
		/// クエリ実行時の状態一覧を記憶しておく場所
		/// </summary>
		private QueryProgressConfig qpConfig;
		/// <summary>
		///クエリの実行の進捗をキープ
		/// </summary>
		private System.ComponentModel.BackgroundWorker qpProgressWorker;
		/// <summary>
		/// インポートの進捗をキープ
		/// </summary>
		private System.ComponentModel.BackgroundWorker inProgressWorker;
		/// <summary>
		/// データベースを開いているかどうか
		/// </summary>
		private bool allRowColumn;
		/// <summary>
		/// 全量表示がキャンセルになった時実施する処理
		/// </summary>
		private EventHandler allViewCancelHandler;
		/// <summary>
		/// Public flag readable from outside the form; false until set.
		/// </summary>
		public bool DuaringOpenFlag;
		/// <summary>
		/// 最大化する前のサイズを記憶
		/// </summary>
		private bool beforMaxSize;
		/// <summary>
		/// 最大化画面から戻ってきたら
		/// </summary>
		private bool maxiSizeReturn;
		/// <summary>
		/// 詳細編集画面からユーザー操作
		/// </summary>
		private bool menuActive;
		/// <summary>
		/// フレーム右クリックからユーザー操作
		/// </summary>
		private bool contextOpen;
		/// <summary>
		/// 詳細パラメータ設定で編集終了したとき
		/// </summary>
		private bool detachEditEnd;
		/// <summary>
		/// 全量表示開始したら
		/// </summary>
		private bool DuringAllTableView;
        /// <summary>
		/// DB接続エラーになったデータ
		/// </summary>
		private static int badRowIndex = 0;
		/// <summary>
		/// Column index of the cell that caused a database connection error. Like badRowIndex it is
		/// static, so one value is shared by every instance of this form, and a position recorded
		/// by one window is seen by all others until overwritten.
		/// </summary>
		private static int badColunmIndex = 0;
		/// <summary>
		/// 係数
		/// </summary>
		public int paramCount = 0;
		/// <summary>
		/// 行が変化したときのイベント
		/// </summary>
		public EventHandler RowChanged;
		/// <summary>
		/// 係数分のカラム数が増えたら1
		/// </summary>
		private int detachCount = 0;

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用されているリソースに対してクリーンアップを実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// disposing is true only when Dispose is called explicitly, not from a finalizer;
			// managed objects such as the component container may be touched only in that case.
			if( disposing )
			{
				// The container can be null when no component needing it was created, so the check
				// avoids a null reference during cleanup.
				if(components != null)
				{
					// Disposing the container disposes every component registered in it in one
					// call.
					components.Dispose();
				}
			}
			// Always runs, whether or not disposing is true, so the base Form can release its
			// window handle and child controls.
			base.Dispose(disposing);
		}
        #endregion
    }
}
