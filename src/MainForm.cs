/*
 * Declares the state of the application's main form as one part of a partial class. It holds
 * Japanese message strings for database import, mode changes and conversion, plus a few numeric
 * limits and the Win32 device-mode message id. It also holds the designer-created menus, tool
 * strips, status strip, tab control and context menus, and the working objects the form keeps
 * between events: document binder, settings, print history, property and print managers, two
 * background workers, one thread, and the current document and tool manager. View-host event
 * handler slots start as null, three user32 functions are imported, and Dispose frees the designer
 * container before the base Form cleanup.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Xml.XPath;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;
using System.Runtime.CompilerServices;

namespace EvvoDex.Template {
    public partial class MainForm : Form {

        #region ◆ 変 数 ◆

        private const string dbImportFinish = "インポートが完了しました。"; //データベースインポート完了を表示するメッセージ文章。
        /// <summary>
        /// The \r\n splits the text into two lines, so the completion notice stays on the first
        /// line and the question about opening the database screen sits on its own line below it.
        /// </summary>
        private const string dbImportFinishViewForm = "インポートが完了しました。\r\nデータベース画面を表示しますか？"; //外部からのデータベースインポートを行ったときに、インポート終了時にデータベース画面を出すかのメッセージ文章。

        /// <summary>
        /// Worded as a yes/no question, unlike the completion notices above, so whatever shows it
        /// has to offer a choice rather than a plain acknowledgement.
        /// </summary>
        private const string authorityDBChange = "管理モード時は内部データベースに切り替えます。宜しいですか？"; //管理モードにした場合の確認メッセージ
        private const string cardToolDBChange = "名刺発行支援ツール実行時には内部データベースに切り替えます。宜しいですか？"; //名刺発行支援ツール実行時の確認メッセージ

        /// <summary>
        /// Also two lines joined by \r\n: the first reports that conversion finished, the second
        /// asks the user to set up the display items next.
        /// </summary>
        private const string AuthorityCombertSuccess = "コンバートが完了しました。\r\n表示項目設定を行ってください。";
        /// <summary>
        /// With a value of 1, any loop bounded by this constant makes a single pass.
        /// </summary>
        private const int roopCount = 1; //スレッド待機用のループ回数

        //DB画面のタイトルに内部と外部をつけるため
        private const string INNNER_DB_TEXT = "データベース編集画面"; //内部データベース画面のタイトルです
        private const string OUT_DB_TEXT = "データベース確認画面";  //外部データベース画面のタイトルです
        #endregion

        #region ◆ 定 数 ◆

        private const int fileAttribCheckWait = 1000;

        private const int MininumWidthSize = 380;              //ウインドウ最小サイズ
        private const int FORMNAMELENGTH_MAX = 32;              //ファイル名の最大文字数

        /// <summary>
        /// 27 is 0x001B, the Win32 message id WM_DEVMODECHANGE. Windows sends it to top-level
        /// windows when a device's mode settings change, and the message's LParam points to the
        /// device name. A window procedure can compare Message.Msg against this constant to react.
        /// </summary>
        private const int WM_DEVMODECHANGE = 27;

        #endregion


        #region ◆ コンポーネント ◆
        /// <summary>
        /// Designer container for components that need disposal. Dispose releases it only on the
        /// disposing path and only when it is not null, since it stays null if the designer added
        /// nothing that needs it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer;
        /// <summary>
        /// Main menu bar. Its top-level items run File, Edit, View, Import, Layout, Settings and
        /// Help, and the fields under each prefix are the entries of that menu.
        /// </summary>
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFileNew;
        private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecent;
        private System.Windows.Forms.ToolStripMenuItem menuFileSave;
        private System.Windows.Forms.ToolStripMenuItem menuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrint;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuEditUndo;
        private System.Windows.Forms.ToolStripMenuItem menuEditRedo;
        private System.Windows.Forms.ToolStripMenuItem menuEditCut;
        private System.Windows.Forms.ToolStripMenuItem menuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem menuEditPaste;
        private System.Windows.Forms.ToolStripMenuItem menuEditClear;
        private System.Windows.Forms.ToolStripMenuItem menuEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBar;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBarMain;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBarLayout;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBarImport;
        private System.Windows.Forms.ToolStripMenuItem menuViewStatusBar;
        private System.Windows.Forms.ToolStripMenuItem menuViewRuler;
        private System.Windows.Forms.ToolStripMenuItem menuViewGrid;
        private System.Windows.Forms.ToolStripMenuItem menuViewGridVisible;
        private System.Windows.Forms.ToolStripMenuItem menuViewGridSnap;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideBar;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideVisible;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideSnap;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideAddH;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideAddV;
        private System.Windows.Forms.ToolStripMenuItem menuViewGuideClear;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoom;
        /// <summary>
        /// Fixed-ratio zoom entries. The fit-width, fit-height and fit-both entries below them sit
        /// alongside these in the same zoom menu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio400;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio300;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio200;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio150;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio100;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio075;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio050;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomRatio025;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomFitWidth;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomFitHeight;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomFitBoth;
        private System.Windows.Forms.ToolStripMenuItem menuImport;
        private System.Windows.Forms.ToolStripMenuItem menuImportText;
        private System.Windows.Forms.ToolStripMenuItem menuImportImage;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigure;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureLine;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureRectangle;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureEllipse;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigurePolygon;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureArc;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigurePolyLine;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigureFreeLine;
        private System.Windows.Forms.ToolStripMenuItem menuImportFigurePolyBezier;
        private System.Windows.Forms.ToolStripMenuItem menuImportBarcodeCFT;
        private System.Windows.Forms.ToolStripMenuItem menuImportBarcodeGS1;
        private System.Windows.Forms.ToolStripMenuItem menuImportNumber;
        private System.Windows.Forms.ToolStripMenuItem menuLayout;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrder;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrderFront;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrderForward;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrderBackward;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutZOrderBack;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRotate;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRotateRight;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRotateLeft;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutRotateCancel;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutFlip;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutFlipX;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutFlipY;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutCenter;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutCenterX;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutCenterY;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMove;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveLeft;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveCenter;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveRight;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveSpaceX;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveTop;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveMiddle;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveBottom;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutMoveSpaceY;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutGroup;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutUngroup;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutLock;
        private System.Windows.Forms.ToolStripMenuItem menuLayoutUnlock;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsEnvironment;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        /// <summary>
        /// First of three tool strips, main, layout and import. Many buttons share a suffix with a
        /// menu item, such as toolFileNew and menuFileNew.
        /// </summary>
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton toolFileNew;
        private System.Windows.Forms.ToolStripButton toolFileOpen;
        private System.Windows.Forms.ToolStripButton toolFileSave;
        private System.Windows.Forms.ToolStripButton toolFilePrint;
        private System.Windows.Forms.ToolStripButton toolFilePreview;
        private System.Windows.Forms.ToolStripButton toolEditUndo;
        private System.Windows.Forms.ToolStripButton toolEditRedo;
        private System.Windows.Forms.ToolStripButton toolEditCut;
        private System.Windows.Forms.ToolStripButton toolEditCopy;
        private System.Windows.Forms.ToolStripButton toolEditPaste;
        private System.Windows.Forms.ToolStripButton toolViewFitAll;
        private System.Windows.Forms.ToolStripButton toolViewEnlarge;
        private System.Windows.Forms.ToolStripButton toolViewReduce;
        /// <summary>
        /// The layout strip's buttons cover z-order, centring, alignment, equal spacing, grouping
        /// and locking.
        /// </summary>
        private System.Windows.Forms.ToolStrip layoutToolStrip;
        private System.Windows.Forms.ToolStripButton toolLayoutZOrderFront;
        private System.Windows.Forms.ToolStripButton toolLayoutZOrderForward;
        private System.Windows.Forms.ToolStripButton toolLayoutZOrderBackward;
        private System.Windows.Forms.ToolStripButton toolLayoutZOrderBack;
        private System.Windows.Forms.ToolStripButton toolLayoutCenterX;
        private System.Windows.Forms.ToolStripButton toolLayoutCenterY;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveLeft;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveCenter;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveRight;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveSpaceX;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveTop;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveMiddle;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveBottom;
        private System.Windows.Forms.ToolStripButton toolLayoutMoveSpaceY;
        private System.Windows.Forms.ToolStripButton toolLayoutGroup;
        private System.Windows.Forms.ToolStripButton toolLayoutUngroup;
        private System.Windows.Forms.ToolStripButton toolLayoutLock;
        private System.Windows.Forms.ToolStripButton toolLayoutUnlock;
        /// <summary>
        /// The import strip's buttons cover selection, text, image, barcode, numbering, date, table
        /// and the figure shapes from line to Bezier.
        /// </summary>
        private System.Windows.Forms.ToolStrip importToolStrip;
        private System.Windows.Forms.ToolStripButton toolSelect;
        private System.Windows.Forms.ToolStripButton toolText;
        private System.Windows.Forms.ToolStripButton toolTypeAlign;
        private System.Windows.Forms.ToolStripButton toolImage;
        private System.Windows.Forms.ToolStripButton toolBarcode;
        private System.Windows.Forms.ToolStripButton toolNumber;
        private System.Windows.Forms.ToolStripButton toolNumberBarcode;
        private System.Windows.Forms.ToolStripButton toolDate;
        private System.Windows.Forms.ToolStripButton toolTable;
        private System.Windows.Forms.ToolStripButton toolLine;
        private System.Windows.Forms.ToolStripButton toolRect;
        private System.Windows.Forms.ToolStripButton toolEllipse;
        private System.Windows.Forms.ToolStripButton toolPolygon;
        private System.Windows.Forms.ToolStripButton toolArc;
        private System.Windows.Forms.ToolStripButton toolPolyLine;
        private System.Windows.Forms.ToolStripButton toolFreeLine;
        private System.Windows.Forms.ToolStripButton toolBezier;
        /// <summary>
        /// Status bar holding a message label, cursor, location and size labels, and a zoom
        /// drop-down button.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripStatusLabel cursorLabel;
        private System.Windows.Forms.ToolStripStatusLabel locationLabel;
        private System.Windows.Forms.ToolStripStatusLabel sizeLabel;
        private System.Windows.Forms.ToolStripDropDownButton zoomDropDownButton;
        /// <summary>
        /// Context menu with cut, copy, paste, clear and z-order entries. The menuPage fields
        /// declared further down add group, move and style entries under the same prefix.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip pageContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuPageCut;
        private System.Windows.Forms.ToolStripMenuItem menuPageCopy;
        private System.Windows.Forms.ToolStripMenuItem menuPagePaste;
        private System.Windows.Forms.ToolStripMenuItem menuPageClear;
        private System.Windows.Forms.ToolStripMenuItem menuPageZOrder;
        /// <summary>
        /// Tab control paired with its own context menu. The menuTab entries insert, remove, copy
        /// and rename tabs.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.ContextMenuStrip tabContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuTabInsert;
        private System.Windows.Forms.ToolStripMenuItem menuTabRemove;
        private System.Windows.Forms.ToolStripMenuItem menuTabCopy;
        /// <summary>
        /// From here on the designer fields use short type names, which resolve through the
        /// System.Windows.Forms using directive. They are the same types as the fully qualified
        /// declarations above.
        /// </summary>
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuViewSheetView;
        private ToolStripButton toolViewSheetView;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuImportBackGround;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolBackGround;
        private ToolStripMenuItem menuHelpTopics;
        private ToolStripMenuItem formSettoolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem menuDataBase;
        private ToolStripMenuItem dataViewToolStripMenuItem;
        private ToolStripMenuItem registViewToolStripMenuItem;
        private ToolStripMenuItem toInnerDBToolStripMenuItem;
        private ToolStripMenuItem registCancelToolStripMenuItem;
        private ToolStripMenuItem menuSettingsPalette;
        private ToolStripMenuItem liteSettingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolBarcodeCFT;
        private ToolStripButton toolBarcodeGS1;
        private ToolStripButton toolNumbering;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem menuTabRename;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem formInscertToolStripMenuItem;
        private ToolStripMenuItem formNameChangeToolStripMenuItem;
        private ToolStripMenuItem formDeleteToolStripMenuItem;
        private ToolStripMenuItem formCopyToolStripMenuItem;
        private ToolStripMenuItem copyMoveToolStripMenuItem;
        private ToolStripMenuItem moveCopyToolStripMenuItem;
        private ToolStripMenuItem insertColorToolStripMenuItem;
        private ToolStripMenuItem menuPageGroup;
        private ToolStripMenuItem menuPageUngroup;
        private ToolStripMenuItem printHistoryToolStripMenuItem;
        private ToolStripMenuItem recordInfoToolStripMenuItem;
        private ToolStripMenuItem outputHistoryToolStripMenuItem;
        private ToolStripMenuItem autoHistoryPathToolStripMenuItem;
        private ToolStripMenuItem clearHistoryToolStripMenuItem;
        private ToolStripMenuItem settingGuideToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem barcodeAdjusterToolStripMenuItem;
        private ToolStripButton toolBarcodeAd;
        private ToolStripMenuItem menuImportBarcodeAd;
        private ToolStripMenuItem menuLayoutRegroup;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem menuPageRegroup;
        private ToolStripMenuItem representationSettingToolStripMenuItem;
        private ToolStripMenuItem checkRepresenterToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem permitRecordEditToolStripMenuItem;
        private ToolStripMenuItem cardImportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem diffImportToolStripMenuItem;
        private ToolStripMenuItem authoritySettingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem imageQualityMenu;
        private ToolStripMenuItem quicklyMenuToolStripMenuItem;
        private ToolStripMenuItem menuLayoutCenterXY;
        private ToolStripButton toolSelectContain;
        private ToolStripButton toolSelectIntersect;
        private ToolStripMenuItem ExtDbSetToolStripMenuItem;
        private ToolStripMenuItem ExtDbOffToolStripMenuItem;
        private ToolStripMenuItem settingGridToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripButton toolLayoutCenterXY; //中心XYボタン
        private ToolStripMenuItem menuEditSelect;
        /// <summary>
        /// A combo box hosted directly on a tool strip or menu through ToolStripComboBox rather
        /// than a plain ComboBox.
        /// </summary>
        private ToolStripComboBox docSelectToolStripComboBox;
        private ToolStripMenuItem closeDocumentToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem menuPageZOrderFront;
        private ToolStripMenuItem menuPageZOrderForward;
        private ToolStripMenuItem menuPageZOrderBackward;
        private ToolStripMenuItem menuPageZOrderBack;
        private ToolStripMenuItem menuPageMove;
        private ToolStripMenuItem menuPageMoveLeft;
        private ToolStripMenuItem menuPageMoveCenter;
        private ToolStripMenuItem menuPageMoveRight;
        private ToolStripMenuItem menuPageMoveSpaceX;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem menuPageMoveTop;
        private ToolStripMenuItem menuPageMoveMiddle;
        private ToolStripMenuItem menuPageMoveBottom;
        private ToolStripMenuItem menuPageMoveSpaceY;
        private ToolStripMenuItem updateDBToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolOtfText;
        private ToolStripMenuItem menuImportOtfText;
        private ToolStripMenuItem menuImportTable;
        private ToolStripMenuItem menuPageCellStyle;
        private ToolStripMenuItem menuPageLineStyle;
        /// <summary>
        /// The last designer field. Everything below is state the form manages itself rather than
        /// controls the designer creates.
        /// </summary>
        private ToolStripSeparator toolStripSeparator400;

        #endregion

        #region ◆ フィールド ◆

        /// <summary>
        /// Starts false. A field initialiser runs before the constructor body, so this value is
        /// already set when InitializeComponent runs.
        /// </summary>
        private bool roopIn = false;

        #region スレッド
        private Thread progressThread;              // ストアドプロシージャ通信中であることを示す画面のスレッド
        #endregion

        /// <summary>
        /// The only public field in this part, so code outside the class can read or set it
        /// directly. It starts false.
        /// </summary>
        public bool mainFocused = false;

        /// <summary>
        /// Both window-state flags have no initialiser and therefore start as false.
        /// </summary>
        private bool beforMaxSize;
        private bool maxiSizeReturn;

        #region コンポーネント

        /// <summary>
        /// These four helpers are declared with fully qualified names and have no initialiser, so
        /// each stays null until assigned. Any use before assignment throws NullReferenceException.
        /// </summary>
        private EvvoDex.Template.Documents.Binder binder;
        private EvvoDex.Template.Common.CommonSetting commonSetting;
        private EvvoDex.Template.Common.PrintHistory history;      //印刷履歴クラスオブジェクト
        private EvvoDex.Template.Common.PrintHistoryIO historyIO;  //印刷履歴ファイル操作クラスオブジェクト
        #endregion

        #region ファイル属性変更タイマーのインスタンス
        /// <summary>ファイル属性変更タイマーのインスタンス</summary>
        private FileSystemAttribChanger _fileAttribChanger;
        #endregion

        #region プロパティパレットのプロパティ
        /// <summary>プロパティパレットのプロパティ</summary>
        private PropertyManager _propertyManager;
        #endregion

        #region データウィンドウの変数
        /// <summary>
        /// Holds the FrameDataWindow instance and is null until it is created.
        /// </summary>
        private FrameDataWindow _dataWindow; //データウィンドウ
        #endregion

        #region PrintManagerのインスタンス
        /// <summary>
        /// The explicit null matches the default a reference field would get anyway.
        /// </summary>
        private LabelPrintManager _printManager = null;
        #endregion

        private EvvoDex.Template.Common.NameBalanceTable _nameBalanceTable;

        private CustomSettingInfo basePrintSetting;
        private CustomSettingInfo PrintSettingOrig;

        /// <summary>
        /// Custom numeric control hosted in a tool strip, with a separate ToolTip field declared
        /// for it on the next line.
        /// </summary>
        private ToolStripNumericUpDown toolStripNumeric;
        private ToolTip ttStripNumericTip;

        /// <summary>
        /// Starts at 0 until a limit is assigned.
        /// </summary>
        private int tabCountLimit = 0; // シート数のリミット情報を保持する変数

        /// <summary>
        /// decimal matches the type of WinForms NumericUpDown.Value, so a value read from a numeric
        /// up-down can be kept here without conversion or rounding.
        /// </summary>
        private decimal recordSpinValue;
        #endregion

        #region スレッド使う用の復帰用変数
        /// <summary>
        /// Null until assigned. The enclosing region groups it with logingNow as values to restore
        /// after thread work.
        /// </summary>
        private PageCollection pColTemp;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool logingNow = false;
        #endregion

        #region スレッド

        #region ストアドプロシージャ通信のためのスレッド

        private BackgroundWorker bgWorker;              // バックグラウンドで動くストアドプロシージャ通信のためのスレッド
        #endregion

        #region CT中断ボタンのためのスレッド

        /// <summary>
        /// Second BackgroundWorker, kept apart from bgWorker so each has its own DoWork and
        /// completion handlers. A BackgroundWorker honours CancelAsync only when
        /// WorkerSupportsCancellation is true, and the DoWork code must check CancellationPending
        /// itself for cancellation to take effect.
        /// </summary>
        private BackgroundWorker ctWorker;
        #endregion

        #endregion

        /// <summary>
        /// Explicitly null, so any code that reads it has to handle the unassigned case before
        /// using the array.
        /// </summary>
        private byte[] devTemp = null;

        #region ドキュメント・ツール

        /// <summary>
        /// The document and tool manager are null until assigned, and nothing in this part sets
        /// them.
        /// </summary>
        private Document _document;
        private ToolManager _toolManager;
        #endregion

        #region 表示用ビューホストイベントハンドラ

        /// <summary>
        /// Each handler slot is null until a delegate is stored in it. For field-like events, +=
        /// and -= with a null delegate leave the event unchanged, because Delegate.Combine and
        /// Delegate.Remove return the other operand when one side is null.
        /// </summary>
        private EventHandler viewHost_ZoomRatioChanged_EventHandler = null;
        private MouseLocationChangedEventHandler viewHost_MouseLocationChanged_EventHandler = null;
        private DragEventHandler viewHost_ViewDragEnter_EventHandler = null;
        private DragEventHandler viewHost_ViewDragDrop_EventHandler = null;
        /// <summary>
        /// MouseEventHandler carries a MouseEventArgs with the button, click count, X, Y and wheel
        /// delta, unlike the plain EventHandler slots around it.
        /// </summary>
        private MouseEventHandler viewHost_MousePositionChanged_EventHandler = null;

        /// <summary>キャンバスの拡大率がビューホスト経由で変更された場合に発生します。</summary>
        private EventHandler viewHost_ZoomShowUpdate_EventHandler = null;

        /// <summary>キャンバスがフォーカスを受け取った際に発生します。</summary>
        private EventHandler viewHost_ViewFocusedOn_EventHandler = null;

        /// <summary>キャンバスがフォーカスを失った際に発生します。</summary>
        private EventHandler viewHost_ViewFocusedOff_EventHandler = null;

        /// <summary>部品がダブルクリックされた際に発生します。</summary>
        private EventHandler viewHost_DoubleClickInParts_EventHandler = null;
        #endregion

        #region ビューホストイベントのコントロールクラス

        /// <summary>マウスがビューホストのキャンバスエリア内で押下されていた際に使用されます。</summary>
        private ViewHost mouseDownHost;

        /// <summary>マウスがビューホストのキャンバスエリア内で押下されていた際に使用されます。</summary>
        private Page mouseDownPage;
        #endregion

        #region Win32API

        /// <summary>
        /// Returns the length in characters of a window's title text, not counting the terminating
        /// null. It returns 0 both for an empty title and on failure; SetLastError = true lets
        /// Marshal.GetLastWin32Error tell those two cases apart. CharSet.Auto binds to the Unicode
        /// GetWindowTextLengthW on current Windows.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// Returns the window that stands in the relationship selected by uCmd, one of the GW_
        /// constants such as GW_OWNER (4) or GW_HWNDNEXT (2), to hWnd. It returns IntPtr.Zero when
        /// no such window exists or on error.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        /// <summary>指定したウィンドウに関する情報を取得します。</summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetWindowInfo(IntPtr hWnd,ref WINDOWINFO pwInfo);
        #endregion

        /// <summary>
        /// Standard Dispose pattern. disposing is true when called through Dispose() and false from
        /// the finalizer. Managed components may be touched only on the true path, because during
        /// finalization they may already have been collected.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            // Runs on both paths and outside the if, so the base Form always releases its window
            // handle and child controls, even when components is null.
            base.Dispose(disposing);
        }
    }
}
