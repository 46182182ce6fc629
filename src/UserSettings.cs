/*
 * Holds per-user application settings: window layout, toolbar and status bar visibility, page
 * setup defaults, recent files, grid and guide display, print message flags, search and replace
 * history, and thumbnail limits. LoadSettings fills the static Current instance through Load,
 * which reads a SOAP file under the user app data folder and falls back to a fresh default
 * instance when the file is absent, unreadable or holds an off-screen window position. Save writes
 * the same file through GetObjectData. The deserializing constructor reads the keys that
 * GetObjectData writes, so the two must stay in step. Later-added keys are read inside try blocks
 * so that files lacking them still load. Field defaults come from the application settings object
 * ptp.Default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvvoDex.Library.Controls;
using EvvoDex.Core.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;
using SD = System.Diagnostics ;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using ptp = EvvoDex.Template.Properties.Settings;
using Color = EvvoDex.Core.Common.Color;
using DashStyle = EvvoDex.Core.Common.DashStyle;

namespace EvvoDex.Template
{
    /// <summary>
    /// ユーザ設定情報クラスです。
    /// </summary>
    [Serializable]
	public class UserSettings : ObjectBase
	{
        #region パブリック変数 (ツールバー、ステータスバー) ====================
        public FormWindowState WindowState;
        /// <summary>
        /// The bounds stay Rectangle.Empty until set. Load skips the on-screen check while they are
        /// empty.
        /// </summary>
        public Rectangle WindowBounds = Rectangle.Empty;
        public int SplitterDistance;
        /// <summary>
        /// These initial values come from the application settings defaults. The deserializing
        /// constructor overwrites them with the stored values.
        /// </summary>
        public bool ToolbarMainVisible = ptp.Default.ToolMain_Visible ;
        public bool ToolbarLayoutVisible = ptp.Default.ToolLayout_Visible ;
        public bool ToolbarImportVisible = ptp.Default.ToolImport_Visible ;
        public bool StatusBarVisible = ptp.Default.StatusBar_Visible ;
        #endregion
        
        #region 新規作成用パブリック変数（Page Setup 属性） ======================
        /// <summary>
        /// FileNewPaper passes this object through Paper.Clone on both get and set, so callers work
        /// on a clone rather than on this field.
        /// </summary>
        protected Paper _fileNewPaper = new Paper(); // 用紙の情報
        /// <summary>
        /// Each entry is a "group,company,product" string built by UpdateLastSelectedPapers. Adding
        /// through that method keeps at most one entry per group.
        /// </summary>
        private List<string> _lastSelectedPapers = new List<string>();
        public bool LandscapeCCW = ptp.Default.LandscapeCCW ;  // 横長印刷指示 (CCW)
        #endregion

        #region パブリック変数（File属性） =======================================
        /// <summary>
        /// New settings start in the user's documents folder.
        /// </summary>
        public string InitialDirectory = Folder.UserDocumentPath;
        /// <summary>
        /// Most recent entries come first. AddRecentFiles keeps the count at or under
        /// RecentFilesMaximum.
        /// </summary>
        private List<string> _recentFiles = new List<string>();
        #endregion

        #region 画面構成要素の表示/非表示に関連するパブリック変数 ================
        //  グリッド
        public bool GridVisible = ptp.Default.GridVisible;		// グリッド線を表示
        public bool GridSnap = ptp.Default.GridSnap;			// グリッドにそろえる
        public GridStyles GridStyle = ptp.Default.GridStyle;		    //  グリッドスタイル
        public Color GridColor = ptp.Default.GridColor;		    //  グリッド色
        public double GridInterval = ptp.Default.GridInterval;		//  グリッド間隔
        //  ガイドバー
        public bool GuideVisible = ptp.Default.GuideVisible;		// ガイドバーを表示
        public bool GuideSnap = ptp.Default.GuideSnap;			// ガイドバーにそろえる
        public DashStyle GuideStyle = ptp.Default.GuideStyle;		//  ガイドバースタイル
        public Color GuideColor = ptp.Default.GuideColor;		//  ガイドバー色
        /// <summary>
        /// This instance is kept for the object's lifetime. The copy constructor and the
        /// deserializer fill it through CloneCopy and Copy instead of replacing it.
        /// </summary>
        public GuideBarCollection GuideBars = new GuideBarCollection();
        public Color NoLinkRtHandleColor = ptp.Default.NoLinkRtHandleColor;	//  非リンクオブジェクト時の選択ハンドル色
        //  ルーラー
        public bool RulerVisible = ptp.Default.RulerVisible;		// ルーラーを表示
        //  印刷可能エリア
        public bool PrintAreaVisible = ptp.Default.PrintAreaVisible;	// 印刷可能エリアを表示
        public bool MarginAreaVisible = ptp.Default.MarginAreaVisible;	// マージンエリアを表示
        #endregion

        #region （Format属性）変数 ==============================================
        /// <summary>
        /// Starts as the system menu font and is serialized as a Font object under the key
        /// "DefaultFont".
        /// </summary>
        public Font DefaultFont = SystemFonts.MenuFont;	  //  ユーザの既定のフォント
        public bool ViewFrameOnly = true;                // 表示する属性はフレームデータのみにするかどうかを示すプロパティ
        /// <summary>
        /// These three flags start from the application defaults. When a stored file lacks their
        /// keys, the deserializer sets them to false rather than to these defaults.
        /// </summary>
        private bool showExPrintMessageSetting = ptp.Default.ExPrintDialogSetting;
        private bool perRecordPrintMsgShow = ptp.Default.ShowPerRecordPrintMessage;
        private bool showCopyNumInvalidMessageSetting = ptp.Default.CopyNumInvalidMessageSetting;
        #endregion

        #region （Edit検索置換属性）変数
        /// <summary>
        /// The three search and replace histories are stored as string arrays. A missing key leaves
        /// the matching list empty after loading.
        /// </summary>
        private List<string> _searchDlgSearchWords     = new List<string>();   //検索ダイアログ 検索テキストボックスのリスト
        private List<string> _replaceDlgSearchWords    = new List<string>();   //置換ダイアログ 検索テキストボックスのリスト
        private List<string> _replaceDlgReplaceWords   = new List<string>();   //置換ダイアログ 置換テキストボックスのリスト

        private ThumbnailQuality thumbnailQuality = ThumbnailQuality.Default;
        /// <summary>
        /// The deserializing constructor repeats these three literal defaults as fallbacks for
        /// missing keys, so a change here belongs there too.
        /// </summary>
        private int upperLimite = 2680000;
        private int lowerLimite = 35000 ;
        private int thumbnailRatio = 3;
        #endregion

        #region パブリック・プロパティ イベント ==================================
        /// <summary>
        /// Raised by the ReferenceDBSetting setter with a null sender and null args on every
        /// assignment, even when the value does not change.
        /// </summary>
        public event EventHandler referenceChanged;
        #endregion

        #region パブリック・プロパティ静的(static) ===============================
        /// <summary>
        /// Stays null until LoadSettings runs or a caller assigns Current.
        /// </summary>
        private static UserSettings _userSettings;
        public static UserSettings Current { get { return _userSettings; } set { _userSettings = value; } }

        /// <summary>
        /// ユーザ設定情報をファイルより読み込み、現在の設定とします。
        /// </summary>
        public static void LoadSettings()
        {
            // Load always returns an instance, so after this call Current is never null.
            _userSettings = Load();
        }
        #endregion
        
        #region パブリック・プロパティ（Page Setup 属性） ========================
        public Paper FileNewPaper { get { return _fileNewPaper.Clone(); } set { _fileNewPaper = value.Clone(); } }
        /// <summary>
        /// Returns the live list and has no setter, so the list instance stays fixed and callers
        /// edit it in place.
        /// </summary>
        public List<string> LastSelectedPapers { get { return _lastSelectedPapers; } }
        #endregion

        #region パブリック・プロパティ(File属性) =================================
        /// <summary>
        /// The setter replaces the list instance. AddRecentFiles and ExistsRecentFiles then work on
        /// whichever list is current.
        /// </summary>
        public List<string> RecentFiles { get { return _recentFiles; } set { _recentFiles = value; } }
        /// <summary>
        /// Each read goes back to the application settings, so the cap cannot be changed through
        /// this class.
        /// </summary>
        public static int RecentFilesMaximum { get { return ptp.Default.RecentFiles_Maximum; } }
        #endregion

        #region パブリック・プロパティ(Edit属性) =================================
        public static int UndoTimesMaximum { get { return ptp.Default.UndoTimes_Maximum; } }
        /// <summary>
        /// These bounds only report the application settings. Nothing in this class clamps
        /// GridInterval against them.
        /// </summary>
        public double GridIntervalMinimum { get { return ptp.Default.GridInterval_Minimum;  } }
        public double GridIntervalMaximum { get { return ptp.Default.GridInterval_Maximum;  } }
        public static int GuideBarsMaximum { get { return ptp.Default.GuideBars_Maximum; } }
        #endregion

        #region パブリック・プロパティ(Format属性) ==============================
        public bool ShowExPrintMessageSetting { get { return showExPrintMessageSetting; } set { showExPrintMessageSetting = value; } }
        public bool PerRecordPrintMsgShow { get { return perRecordPrintMsgShow ; } set { perRecordPrintMsgShow = value; } }
        public bool ShowCopyNumInvalidMessageSetting { get { return showCopyNumInvalidMessageSetting; } set { showCopyNumInvalidMessageSetting = value; } }

        /// <summary>
        /// This value is not written by GetObjectData or read by the deserializer, so a loaded
        /// instance always starts with false.
        /// </summary>
        private bool referenceDBSetting;  // Database Referenceモード
        public bool ReferenceDBSetting
        {
            get { return referenceDBSetting; }
            set
            {
                referenceDBSetting = value;
                // Handlers see null for both the sender and the args, so they have to read the new
                // value from Current or from their own reference.
                if (referenceChanged != null)
                {
                    referenceChanged(null, null);
                }
            }
        }
        #endregion

        #region パブリック・プロパティ(ペースト補正値) ==========================
        /// <summary>
        /// A static pass-through to the application settings. It is not stored per user.
        /// </summary>
        public static double PasteOffset { get { return ptp.Default.PasteOffset_Value; } }
        #endregion

        #region パブリック・プロパティ(Edit検索置換属性） =============================
        //検索ダイアログ 今回検索テキスト属性
        public List<string> SearchDlgSearchWords    { get { return _searchDlgSearchWords; } set { _searchDlgSearchWords   = value; } }
        //置換ダイアログ 今回検索テキスト属性
        public List<string> ReplaceDlgSearchWords   { get { return _replaceDlgSearchWords; } set { _replaceDlgSearchWords  = value; } }
        //置換ダイアログ 今回置換テキスト属性
        public List<string> ReplaceDlgReplaceWords  { get { return _replaceDlgReplaceWords; } set { _replaceDlgReplaceWords = value; } }
        #endregion

        /// <summary>
        /// The setter also pushes the value into ImageSourceOperator.imageQuality. Any assignment
        /// here, including those made in Clone and in deserialization, changes that shared value as
        /// well.
        /// </summary>
        public ThumbnailQuality ImageQuality { get { return thumbnailQuality; } set { thumbnailQuality = value; ImageSourceOperator.imageQuality = value; } }
        public int UpperLimite { get { return upperLimite; } set { upperLimite = value; } }
        public int LowerLimite { get { return lowerLimite; } set { lowerLimite = value; } }
        /// <summary>
        /// These three thumbnail values have plain accessors with no range checks.
        /// </summary>
        public int ThumbnailRatio { get { return thumbnailRatio; } set { thumbnailRatio = value; } }

        #region コンストラクタ
        /// <summary>
        /// All values come from the field initializers.
        /// </summary>
        public UserSettings()
        {
        }

        /// <summary>
        /// Backs Clone. It copies every persisted setting from source, plus ReferenceDBSetting.
        /// </summary>
        protected UserSettings(UserSettings source)
            : base(source)
		{
            // ツールバー、ステータスバー
			WindowState = source.WindowState;
			WindowBounds = source.WindowBounds;
			SplitterDistance = source.SplitterDistance;
			ToolbarMainVisible = source.ToolbarMainVisible;
			ToolbarLayoutVisible = source.ToolbarLayoutVisible;
            ToolbarImportVisible = source.ToolbarImportVisible;
            StatusBarVisible = source.StatusBarVisible;
            //  Page Setup
			this._fileNewPaper = source.FileNewPaper.Clone();
            // The two paper and recent-file lists are refilled element by element into this
            // object's own list instances.
            this.LastSelectedPapers.Clear();
            this.LastSelectedPapers.AddRange(source.LastSelectedPapers);
			this.LandscapeCCW = source.LandscapeCCW;
            //  File 関係
            this.InitialDirectory = source.InitialDirectory ;
            this.RecentFiles.Clear();
            this.RecentFiles.AddRange(source.RecentFiles) ;
            //  印刷可能エリアやグリッドの表示に関係するプロパティ
            this.GridVisible = source.GridVisible;
			this.GridSnap = source.GridSnap;
            this.GridStyle = source.GridStyle;
            this.GridColor = source.GridColor;
			this.GridInterval = source.GridInterval;
			this.GuideVisible = source.GuideVisible;
			this.GuideSnap = source.GuideSnap;
			this.GuideStyle = source.GuideStyle;
			this.GuideColor = source.GuideColor;
            // CloneCopy fills this object's existing GuideBars from the source collection.
            this.GuideBars.CloneCopy(source.GuideBars);
            this.NoLinkRtHandleColor = source.NoLinkRtHandleColor;
			this.RulerVisible = source.RulerVisible;
			this.PrintAreaVisible = source.PrintAreaVisible;
			this.MarginAreaVisible = source.MarginAreaVisible;
            //  Format
            this.ReferenceDBSetting = source.ReferenceDBSetting;
            this.ShowExPrintMessageSetting = source.ShowExPrintMessageSetting;
            this.ShowCopyNumInvalidMessageSetting = source.ShowCopyNumInvalidMessageSetting;
            this.PerRecordPrintMsgShow = source.PerRecordPrintMsgShow;
            this.DefaultFont = source.DefaultFont;
            //  印刷関係
            this.ImageQuality = source.ImageQuality;

            //  検索置換ダイアログ関係
            this.SearchDlgSearchWords = source.SearchDlgSearchWords;       //  検索ダイアログ 検索文字列リスト
            this.ReplaceDlgSearchWords = source.ReplaceDlgSearchWords;     //  置換ダイアログ 検索文字列リスト
            this.ReplaceDlgReplaceWords = source.ReplaceDlgReplaceWords;   //  置換ダイアログ 置換文字列リスト
            this.UpperLimite = source.UpperLimite ;
            this.LowerLimite = source.LowerLimite ;
            this.ThumbnailRatio = source.ThumbnailRatio ;

        }

        /// <summary>
        /// オブジェクトのクローン（コピー）を作成します
        /// </summary>
        /// <returns>作成したオブジェクト</returns>
        public virtual UserSettings Clone()
		{
			// Virtual so that a subclass can return its own type built from its own copy
			// constructor.
			return new UserSettings(this);
		}
        #endregion
        #region シリアライズ/逆シリアライズ ========== =========================
        /// <summary>
        /// 現在のバージョン
        /// </summary>
        public Version CurrentVersion
        {
             // The version is always 1.0. GetObjectData writes it first, and the deserializer
             // reads it before any other key.
             get { return new Version (1, 0); }
        }

        /// <summary>
        /// 逆シリアライズするためのコンストラクタです。
        /// </summary>
        /// <param name="info">オブジェクトデータ</param>
        /// <param name="context">シリアライズストリームのコンテキスト</param>
        protected UserSettings(SerializationInfo info, StreamingContext context)
        {
            // Version (1.0以降)情報を取得
            Version version = (Version)info.GetValue("UserSettings_Version", typeof(Version));

            // A stored version below 1.0 skips every read, so all fields keep their initializer
            // defaults.
            if (version >= new Version(1, 0))
            {
                // ツールバー、ステータスバー
                // The four enum values are written as numbers: Mono's SoapFormatter reads an enum
                // added to SerializationInfo back as its first member. Reading them as int also
                // takes the enum values files written earlier hold.
                WindowState = (FormWindowState)(int)info.GetValue("WindowState", typeof(int));
                // The keys from here through DefaultFont have no fallback. A missing key throws,
                // the whole Deserialize call fails, and Load then returns a fresh default
                // instance.
                WindowBounds = (Rectangle)info.GetValue("WindowBounds", typeof(System.Drawing.Rectangle));
                SplitterDistance = (int)info.GetValue("SplitterDistance", typeof(int));
                ToolbarMainVisible = (bool)info.GetValue("ToolbarMainVisible", typeof(bool));
                ToolbarLayoutVisible = (bool)info.GetValue("ToolbarLayoutVisible", typeof(bool));
                ToolbarImportVisible = (bool)info.GetValue("ToolbarImportVisible", typeof(bool));
                StatusBarVisible = (bool)info.GetValue("StatusBarVisible", typeof(bool));
                //  Page Setup
                _fileNewPaper = (Paper)info.GetValue("FileNewPaper", typeof(Paper));
                this.LastSelectedPapers.Clear();
                // The key holds a string[] because GetObjectData stores
                // LastSelectedPapers.ToArray().
                this.LastSelectedPapers.AddRange((string[])info.GetValue("LastSelectedPapers", typeof(string[])));
                LandscapeCCW = (bool)info.GetValue("LandscapeCCW", typeof(bool));
                LandscapeCCW = ptp.Default.LandscapeCCW;
                //  File 関係
                InitialDirectory = (string)info.GetValue("InitialDirectory", typeof(string));
                this.RecentFiles.Clear();
                this.RecentFiles.AddRange((string[])info.GetValue("RecentFiles", typeof(string[])));
                //  印刷可能エリアやグリッドの表示に関係するプロパティ
                GridVisible = (bool)info.GetValue("GridVisible", typeof(bool)) ;
                GridSnap = (bool)info.GetValue("GridSnap", typeof(bool));
                GridStyle = (GridStyles)(int)info.GetValue("GridStyle", typeof(int));
                GridColor = (Color)info.GetValue("GridColor", typeof(Color));
                GridInterval = (double)info.GetValue("GridInterval", typeof(double));
                GuideVisible = (bool)info.GetValue("GuideVisible", typeof(bool));
                GuideSnap = (bool)info.GetValue("GuideSnap", typeof(bool));
                GuideStyle = (DashStyle)(int)info.GetValue("GuideStyle", typeof(int));
                GuideColor = (Color)info.GetValue("GuideColor", typeof(Color));
                // Copy fills the existing collection from the deserialized one instead of
                // replacing the instance.
                GuideBars.Copy((GuideBarCollection)info.GetValue("GuideBars", typeof(GuideBarCollection)));
                this.NoLinkRtHandleColor = (Color)info.GetValue("NoLinkRtHandleColor", typeof(Color));
                RulerVisible = (bool)info.GetValue("RulerVisible", typeof(bool));
                PrintAreaVisible = (bool)info.GetValue("PrintAreaVisible", typeof(bool));
                MarginAreaVisible = (bool)info.GetValue("MarginAreaVisible", typeof(bool));
                // Format
                DefaultFont = (Font)info.GetValue("DefaultFont", typeof(Font));
                // These keys are optional. If either read fails, both flags fall back to false
                // together, even when the first key was read.
                try
                {
                    ShowExPrintMessageSetting = (bool)info.GetValue("ShowExPrintMessageSetting", typeof(bool));
                    ShowCopyNumInvalidMessageSetting = (bool)info.GetValue("ShowCopyNumInvalidMessageSetting", typeof(bool));
                }
                catch
                {
                    ShowExPrintMessageSetting = false;
                    ShowCopyNumInvalidMessageSetting = false;
                }
                try
                {
                    // A missing key falls back to false.
                    PerRecordPrintMsgShow = (bool)info.GetValue("PerRecordPrintMsgShow", typeof(bool));
                }
                catch
                {
                    PerRecordPrintMsgShow = false;
                }

                //  検索置換ダイアログ関係
                this.SearchDlgSearchWords.Clear();                                              //  検索ダイアログ 検索文字列リスト
                // Each list is cleared before the guarded read, so a missing key leaves it empty
                // rather than holding initializer content.
                try { this.SearchDlgSearchWords.AddRange((string[])info.GetValue("SearchDlgSearchWords",            typeof(string[]))); } catch { }
                this.ReplaceDlgSearchWords.Clear();                                             //  置換ダイアログ 検索文字列リスト
                try { this.ReplaceDlgSearchWords.AddRange((string[])info.GetValue("ReplaceDlgSearchWords",          typeof(string[]))); } catch { }
                this.ReplaceDlgReplaceWords.Clear();                                            //  置換ダイアログ 置換文字列リスト
                try { this.ReplaceDlgReplaceWords.AddRange((string[])info.GetValue("ReplaceDlgReplaceWords",        typeof(string[]))); } catch { }

                //LabelTool イメージクオリティが取得できないとき
                try
                {
                    // The value is stored as an int under the key "ThumbnailQuality". Assigning it
                    // through ImageQuality also updates ImageSourceOperator.imageQuality.
                    ImageQuality = (ThumbnailQuality)(int)info.GetValue("ThumbnailQuality", typeof(int));
                }
                catch (Exception)
                {
                    // A missing or unreadable key gives ThumbnailQuality.Default, which is also
                    // the field default.
                    this.ImageQuality = ThumbnailQuality.Default;
                }

                //Bmpの制限
                try
                {
                    // The fallbacks in this block and the two after it match the field
                    // initializers: 2680000, 35000 and 3.
                    this.UpperLimite = (int)info.GetValue("UpperLimite", typeof(int));
                }
                catch
                {
                    this.UpperLimite = 2680000;
                }

                try
                {
                    this.LowerLimite = (int)info.GetValue("LowerLimite", typeof(int));
                }
                catch
                {
                    this.LowerLimite = 35000;
                }

                try
                {
                    this.ThumbnailRatio = (int)info.GetValue("ThumbnailRatio", typeof(int));
                }
                catch
                {
                    this.ThumbnailRatio = 3;
                }

            }
        }

        /// <summary>
        /// ウインドウ位置 Rectangle を指定し、
        /// 表示位置が画面外にあるかどうかを判別する処理
        /// </summary>
        /// <param name="WindowBounds"></param>
        private static void CheckWindowBounds(Rectangle WindowBounds)
        {
            // Accepts the bounds if their visible part overlaps at least one screen's working
            // area. On some screen, the window's right edge must lie past that screen's left edge,
            // the window's left edge before its right edge, and the band from the window top down
            // to the caption button height must reach below the screen top. Example: the working
            // area (0,0,1920,1040) and the window (2000,100,800,600) fail because 2000 is not less
            // than 1920.
            bool scraning = false;

            foreach (Screen p in Screen.AllScreens)
            {
                Rectangle r = p.WorkingArea;
                if ((r.X < WindowBounds.X + WindowBounds.Width)
                    && (WindowBounds.X < p.WorkingArea.Width + p.WorkingArea.X)
                    && (p.WorkingArea.Y < WindowBounds.Y + SystemInformation.CaptionButtonSize.Height)
                    && (WindowBounds.Y < p.WorkingArea.Height + p.Bounds.Y))
                {
                    scraning = true;
                    break;
                }
            }

            // ウィンドウ位置・サイズが異常
            if (WindowBounds.Height < 0 || WindowBounds.Width < 0) scraning = false;

            // The result is signalled by this exception. Load catches exactly
            // ArgumentOutOfRangeException to discard the settings.
            if (!scraning) throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Every key written here is read by the deserializing constructor under the same name and
        /// type. Renaming a key makes older files fall back to defaults, or fail to load for keys
        /// without a try block.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Version (1.0以降)情報を残す
            info.AddValue("UserSettings_Version", this.CurrentVersion);
            // ツールバー、ステータスバー
            info.AddValue("WindowState", (int)this.WindowState);
            info.AddValue("WindowBounds", this.WindowBounds);
            info.AddValue("SplitterDistance", this.SplitterDistance);
            info.AddValue("ToolbarMainVisible", this.ToolbarMainVisible);
            info.AddValue("ToolbarLayoutVisible", this.ToolbarLayoutVisible);
            info.AddValue("ToolbarImportVisible", this.ToolbarImportVisible);
            info.AddValue("StatusBarVisible", this.StatusBarVisible);
            //  Page Setup
            info.AddValue("FileNewPaper", this._fileNewPaper);
            // Lists are written as arrays, and the deserializer reads them back as string[].
            info.AddValue("LastSelectedPapers", this.LastSelectedPapers.ToArray());
            info.AddValue("LandscapeCCW", this.LandscapeCCW);
            //  File 関係
            info.AddValue("InitialDirectory", this.InitialDirectory);
            info.AddValue("RecentFiles", this.RecentFiles.ToArray());
            //  印刷可能エリアやグリッドの表示に関係するプロパティ
            info.AddValue("GridVisible", this.GridVisible);
            info.AddValue("GridSnap", this.GridSnap);
            // GridStyle and GuideStyle are written as int for the same reason as WindowState.
            info.AddValue("GridStyle", (int)this.GridStyle);
            info.AddValue("GridColor", this.GridColor);
            info.AddValue("GridInterval", this.GridInterval);
            info.AddValue("GuideVisible", this.GuideVisible);
            info.AddValue("GuideSnap", this.GuideSnap);
            info.AddValue("GuideStyle", (int)this.GuideStyle);
            info.AddValue("GuideColor", this.GuideColor);
            // The whole collection is handed to the formatter, so GuideBarCollection and its items
            // must be serializable.
            info.AddValue("GuideBars", this.GuideBars);
            info.AddValue("NoLinkRtHandleColor", this.NoLinkRtHandleColor);
            info.AddValue("RulerVisible", this.RulerVisible);
            info.AddValue("PrintAreaVisible", this.PrintAreaVisible);
            info.AddValue("MarginAreaVisible", this.MarginAreaVisible);
            //  Format
            info.AddValue("DefaultFont", this.DefaultFont);
            // These keys, and those after them, are the ones the deserializer treats as optional.
            info.AddValue("ShowExPrintMessageSetting", ShowExPrintMessageSetting);
            info.AddValue("ShowCopyNumInvalidMessageSetting", ShowCopyNumInvalidMessageSetting);
            info.AddValue("PerRecordPrintMsgShow", this.PerRecordPrintMsgShow);

            info.AddValue("SearchDlgSearchWords", this.SearchDlgSearchWords.ToArray());     //  検索ダイアログ 検索文字列リスト
            info.AddValue("ReplaceDlgSearchWords", this.ReplaceDlgSearchWords.ToArray());   //  置換ダイアログ 検索文字列リスト
            info.AddValue("ReplaceDlgReplaceWords", this.ReplaceDlgReplaceWords.ToArray());

            // The key name differs from the property name. The deserializer reads the value back
            // as an int under "ThumbnailQuality".
            info.AddValue("ThumbnailQuality", (int)this.ImageQuality);
            info.AddValue("UpperLimite", this.UpperLimite);
            info.AddValue("LowerLimite", this.LowerLimite);
            info.AddValue("ThumbnailRatio", this.ThumbnailRatio);

        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// このプログラムの設定情報ファイルパス名
        /// </summary>
        protected static string SettingsPathName
        {
            get
            {
                // The path is rebuilt on each access from the user app data folder and the file
                // name in the application settings. Nothing here creates the folder.
                string s = Folder.UserAppDataPath;
                s += Path.DirectorySeparatorChar;
                s += ptp.Default.UserSettings_FileName;
                return s;
            }
        }

        /// <summary>
        /// 前回使ったユーザ設定情報をファイルより取り出します。
        /// </summary>
        protected static UserSettings Load()
        {
            // The steps are: read the file if it exists, reject off-screen window bounds, then
            // substitute a default instance for any failure.
            UserSettings orgUserSet = null;
            string strSettingsPathName = SettingsPathName;
            // With no file present, the method goes straight to the default instance.
            if (File.Exists(strSettingsPathName))
            {
                try
                {
                    // The file is opened without sharing and with an 8-byte buffer. If another
                    // process holds the file, the open fails and the outer catch handles it.
                    using (FileStream stream = new FileStream(
                        strSettingsPathName,
                        FileMode.Open, // 開く
                        FileAccess.Read, // 読み込み
                        FileShare.None, // 共有しない
                        8, // 8バイト
                        FileOptions.None))
                    {
                        try
                        {
                            SoapFormatter formatter = new SoapFormatter();
                            orgUserSet = (UserSettings)formatter.Deserialize(stream);
                        }
                        catch (Exception e)
                        {
                            // A failed Deserialize, including a missing required key, is traced as
                            // a warning and treated as having no settings.
                            Trace.Template.TraceData(SD.TraceEventType.Warning, 0, e);
                            orgUserSet = null;
                        }
                        finally
                        {
                            stream.Close();
                        }
                    }
                }
                catch (Exception oErr)
                {
                    // This catch handles failures in opening the file itself.
                    Console.Write("# ERROR # UserSetting File READ NG!!\r\n");
                    CreateDebug.WriteLine(SD.TraceLevel.Error, "# ERROR # UserSetting File READ NG!! {0}", oErr.Message);
                    orgUserSet = null;
                }
            }
            try
            {

                // Empty bounds skip the check. This also covers files saved before the window
                // bounds were ever set.
                if (orgUserSet != null && !orgUserSet.WindowBounds.IsEmpty)
                {
                    CheckWindowBounds(orgUserSet.WindowBounds);
                }
            }
            catch (ArgumentOutOfRangeException oErr)
            {
                Console.Write("# ERROR # UserSetting WindowBounds NG!!\r\n");
                CreateDebug.WriteLine(SD.TraceLevel.Error, "# ERROR # UserSetting WindowBounds NG!! {0}", oErr.Message);
                // Bounds that are off screen discard the whole loaded object, not just the window
                // position.
                orgUserSet = null;
            }
            if (orgUserSet == null)
            {
                // Every failure path ends here, so callers always receive an instance.
                orgUserSet = new UserSettings();
            }
            return orgUserSet;
        }

        /// <summary>
        /// このオブジェクトの内容をファイルに保存します。
        /// </summary>
        /// <returns>成功した場合はtrue</returns>
        public bool Save()
        {
            // The result becomes false when serialization throws.
            bool result = true;
            string strSettingsPathName = SettingsPathName;

            try
            {
                // FileMode.Create truncates an existing settings file before anything is written.
                using (FileStream stream = new FileStream(
                    strSettingsPathName,
                    FileMode.Create, // 新規ファイル作成
                    FileAccess.Write, // 書き込みのみ
                    FileShare.None, // 共有しない
                    8, // 8バイト
                    FileOptions.None))
                {
                    try
                    {
                        SoapFormatter formatter = new SoapFormatter();
                        formatter.Serialize(stream, this);
                    }
                    catch (Exception e)
                    {
                        Trace.Template.TraceData(SD.TraceEventType.Warning, 0, e);
                            CreateDebug.WriteLine(SD.TraceLevel.Error, "# ERROR # UserSetting File WRITE NG1!! {0}", e.Message);
                        result = false;
                    }
                    finally
                    {
                        stream.Close();
                    }
                }
            }
            catch (Exception oErr)
            {
                CreateDebug.WriteLine(SD.TraceLevel.Error, "# ERROR # UserSetting File WRITE NG2!! {0}", oErr.Message);
            }
            return result;
        }

        /// <summary>
        /// 最近使用したファイルのディレクトリをリストに登録します。
        /// </summary>
        /// <param name="pathName"></param>
        public void AddRecentFiles(string pathName)
        {
            // The new path moves to the front, and the list is trimmed from the end. Example with
            // max 3: [a,b,c] plus b gives [b,a,c]. Adding d then gives [d,b,a,c]. Since that is
            // over the cap, missing files are pruned first, and if all still exist the last entry
            // is dropped, leaving [d,b,a].
            List<string> recentFiles = _recentFiles;
            bool exists = false;
            foreach (string recentFileName in recentFiles)
            {
                // The comparison is ordinal and case-sensitive, so paths that differ only in case
                // count as different entries.
                if (recentFileName.Equals(pathName))
                {
                    exists = true;
                    break;
                }
            }
            // Remove drops the first equal entry, which the loop above has just confirmed exists.
            if (exists) recentFiles.Remove(pathName);
            recentFiles.Insert(0, pathName);  // 先頭に
            int max = RecentFilesMaximum;
            if (recentFiles.Count > max)
            {
                // Pruning of missing files runs only when the list is over the cap. A list under
                // the cap can therefore keep paths that no longer exist.
                ExistsRecentFiles();
            }

            // i starts at the last index and moves down one step per removal. The condition checks
            // Count, so removal stops once the list is back at max.
            for (int i = recentFiles.Count - 1; recentFiles.Count > max; )
            {
                recentFiles.RemoveAt(i--);
            }

        }

        /// <summary>
        /// 最近使用したファイルの存在をチェックして、存在しないデータをリストから削除します。
        /// </summary>
        public void ExistsRecentFiles()
        {
            // Keeps the existing files in their original order. Each entry is checked against the
            // file system.
            List<string> recentFiles = _recentFiles;
            List<string> presents = new List<string>();
            foreach (string recentFileName in recentFiles)
            {
                if (File.Exists(recentFileName)) presents.Add(recentFileName);
            }
            if (presents.Count != recentFiles.Count)
            {
                // The list instance is refilled in place, so callers holding the RecentFiles
                // reference see the pruned contents.
                _recentFiles.Clear();
                _recentFiles.AddRange(presents);
            }
        }

        /// <summary>
        /// 新規作成時に使用用紙を更新する
        /// </summary>
        /// <param name="groupName">グループ名</param>
        /// <param name="companyName">会社名</param>
        /// <param name="productName">製品名</param>
        public void UpdateLastSelectedPapers(string groupName, string companyName, string productName)
        {
            // A group's entry is replaced by removing it and appending the new one at the end.
            // Example: ["A,x,y","B,p,q"] with ("A","m","n") becomes ["B,p,q","A,m,n"].
            string record = groupName + "," + companyName + "," + productName;

            //引数のグループの情報があれば削除して、新規に情報を追加する。
            int idx = -1;
            for (int n = 0; n < LastSelectedPapers.Count; n++)
            {
                int comIdx = LastSelectedPapers[n].IndexOf(",");
                // Only the text before the first comma is compared. A groupName that itself
                // contains a comma is stored but never matched, and entries that start with a
                // comma are ignored.
                if (comIdx > 0)
                {
                    string lsGroupName = LastSelectedPapers[n].Substring(0, comIdx);
                    if (lsGroupName == groupName)
                    {
                        idx = n;
                        break;
                    }
                }
            }
            if (idx >= 0)
            {
                LastSelectedPapers.RemoveAt(idx);
            }

            LastSelectedPapers.Add(record);
        }

        /// <summary>
        /// 指定したグルーフ名が使用した前回使用した用紙の情報
        /// </summary>
        /// <param name="groupName">グループ名</param>
        /// <returns>string[2] string[0]：会社名 ,string[1]：製品名</returns>
        public string[] GetLastSelectedPaper(string groupName)
        {
            // Returns two empty strings when no entry matches the group.
            string[] pdStr = new string[2] { string.Empty, string.Empty };
            foreach (string record in LastSelectedPapers)
            {
                int comIdx = record.IndexOf(",");
                if (comIdx > 0)
                {
                    string rdGrpName = record.Substring(0, comIdx);
                    if (rdGrpName == groupName)
                    {
                        // After the group is removed, the remainder is split at its next comma.
                        // The company is the text between the first and second commas, and the
                        // product is everything after the second comma, so a product may contain
                        // commas. Example: "A,m,n" gives ["m","n"].
                        string rdStr = record.Substring(comIdx + 1);
                        comIdx = rdStr.IndexOf(",");
                        pdStr[0] = rdStr.Substring(0, comIdx);   //会社名
                        pdStr[1] = rdStr.Substring(comIdx + 1);  //製品名
                        break;
                    }
                }
            }
            return pdStr;
        }
        #endregion
    }
}
