//------------------------------------------------------------------------------
// アプリケーション設定 (アプリケーション スコープ、読み取り専用)
//
// Written by hand in the form the settings designer generates. Every value is an application
// scoped setting whose default is the [DefaultSettingValue] string; an app.config section
// <applicationSettings><EvvoDex.Template.Properties.Settings> may override it. Enum values
// (UnitType, GridStyles, DashStyle, FileFormatType, PaperKind) are converted from their member
// names. The core Color has no string converter, so the three colour defaults are typed values.
//------------------------------------------------------------------------------

using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        
        /// <summary>
        /// 他プロセスから起動された場合の引数マーカー
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-OtherProcess")]
        public string OtherProcessOption {
            get {
                return ((string)(this["OtherProcessOption"]));
            }
        }
        
        /// <summary>
        /// 同時に起動できるプロセス数
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ProcessLimit {
            get {
                return ((int)(this["ProcessLimit"]));
            }
        }
        
        /// <summary>
        /// カード版のシート数上限
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ImageTabCountMax {
            get {
                return ((int)(this["ImageTabCountMax"]));
            }
        }
        
        /// <summary>
        /// ラベル作成版のシート数上限
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int LabelTabCountMax {
            get {
                return ((int)(this["LabelTabCountMax"]));
            }
        }
        
        /// <summary>
        /// 外部データベースの登録数上限
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int DBMaxCount {
            get {
                return ((int)(this["DBMaxCount"]));
            }
        }
        
        /// <summary>
        /// ユーザー設定ファイル名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UserSettings.xml")]
        public string UserSettings_FileName {
            get {
                return ((string)(this["UserSettings_FileName"]));
            }
        }
        
        /// <summary>
        /// 名前バランスパラメータファイル名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NameBalance.txt")]
        public string NameBalanceParameterFileName {
            get {
                return ((string)(this["NameBalanceParameterFileName"]));
            }
        }
        
        /// <summary>
        /// 共通設定フォルダ名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Common")]
        public string CommonFolder {
            get {
                return ((string)(this["CommonFolder"]));
            }
        }
        
        /// <summary>
        /// 共通設定ファイル名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CommonSetting")]
        public string CommonSettingFile {
            get {
                return ((string)(this["CommonSettingFile"]));
            }
        }
        
        /// <summary>
        /// 印刷履歴ファイル名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PrintLog")]
        public string PrintLogFile {
            get {
                return ((string)(this["PrintLogFile"]));
            }
        }
        
        /// <summary>
        /// 印刷履歴・共通設定ファイルの拡張子
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".xml")]
        public string PrintLogExtension {
            get {
                return ((string)(this["PrintLogExtension"]));
            }
        }
        
        /// <summary>
        /// クエリファイルの拡張子
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".qry")]
        public string QueryFile_Extension {
            get {
                return ((string)(this["QueryFile_Extension"]));
            }
        }
        
        /// <summary>
        /// ダミードキュメントのパス名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("dummy")]
        public string DummyPathName {
            get {
                return ((string)(this["DummyPathName"]));
            }
        }
        
        /// <summary>
        /// 用紙情報ファイルの拡張子
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".txt")]
        public string PaperInfoFileExtension {
            get {
                return ((string)(this["PaperInfoFileExtension"]));
            }
        }
        
        /// <summary>
        /// 用紙情報バイナリファイルの拡張子
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".bin")]
        public string PaperInfoFileExtensionBinary {
            get {
                return ((string)(this["PaperInfoFileExtensionBinary"]));
            }
        }
        
        /// <summary>
        /// システム用紙情報ファイル名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SystemPaper")]
        public string SystemPaperInfoFileName {
            get {
                return ((string)(this["SystemPaperInfoFileName"]));
            }
        }
        
        /// <summary>
        /// ユーザー用紙情報ファイル名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UserPaper")]
        public string UserPaperInfoFileName {
            get {
                return ((string)(this["UserPaperInfoFileName"]));
            }
        }
        
        /// <summary>
        /// ラベル作成 SE版のレジストリキー
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SOFTWARE\\EvvoDex\\LabelCreateSE")]
        public string RegKey_LabelSE {
            get {
                return ((string)(this["RegKey_LabelSE"]));
            }
        }
        
        /// <summary>
        /// ラベル作成 ライト版のレジストリキー
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SOFTWARE\\EvvoDex\\LabelCreateLITE")]
        public string RegKey_LabelLITE {
            get {
                return ((string)(this["RegKey_LabelLITE"]));
            }
        }
        
        /// <summary>
        /// カード SE版のレジストリキー
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SOFTWARE\\EvvoDex\\ImageCreateSE")]
        public string RegKey_ImageCreateSE {
            get {
                return ((string)(this["RegKey_ImageCreateSE"]));
            }
        }
        
        /// <summary>
        /// カード ライト版のレジストリキー
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SOFTWARE\\EvvoDex\\ImageCreateLITE")]
        public string RegKey_ImageCreateLITE {
            get {
                return ((string)(this["RegKey_ImageCreateLITE"]));
            }
        }
        
        /// <summary>
        /// メインツールバーの表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolMain_Visible {
            get {
                return ((bool)(this["ToolMain_Visible"]));
            }
        }
        
        /// <summary>
        /// レイアウトツールバーの表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolLayout_Visible {
            get {
                return ((bool)(this["ToolLayout_Visible"]));
            }
        }
        
        /// <summary>
        /// 挿入ツールバーの表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolImport_Visible {
            get {
                return ((bool)(this["ToolImport_Visible"]));
            }
        }
        
        /// <summary>
        /// ステータスバーの表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StatusBar_Visible {
            get {
                return ((bool)(this["StatusBar_Visible"]));
            }
        }
        
        /// <summary>
        /// 横長印刷指示 (CCW)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LandscapeCCW {
            get {
                return ((bool)(this["LandscapeCCW"]));
            }
        }
        
        /// <summary>
        /// グリッド線を表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GridVisible {
            get {
                return ((bool)(this["GridVisible"]));
            }
        }
        
        /// <summary>
        /// グリッドにそろえる
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GridSnap {
            get {
                return ((bool)(this["GridSnap"]));
            }
        }
        
        /// <summary>
        /// グリッドスタイル
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lines")]
        public GridStyles GridStyle {
            get {
                return ((GridStyles)(this["GridStyle"]));
            }
        }
        
        /// <summary>
        /// グリッド色
        /// </summary>
        public Color GridColor {
            get {
                return Color.FromArgb(255, 192, 192, 192);
            }
        }
        
        /// <summary>
        /// グリッド間隔
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double GridInterval {
            get {
                return ((double)(this["GridInterval"]));
            }
        }
        
        /// <summary>
        /// グリッド間隔の最小値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double GridInterval_Minimum {
            get {
                return ((double)(this["GridInterval_Minimum"]));
            }
        }
        
        /// <summary>
        /// グリッド間隔の最大値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double GridInterval_Maximum {
            get {
                return ((double)(this["GridInterval_Maximum"]));
            }
        }
        
        /// <summary>
        /// ガイドバーを表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GuideVisible {
            get {
                return ((bool)(this["GuideVisible"]));
            }
        }
        
        /// <summary>
        /// ガイドバーにそろえる
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GuideSnap {
            get {
                return ((bool)(this["GuideSnap"]));
            }
        }
        
        /// <summary>
        /// ガイドバースタイル
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Solid")]
        public DashStyle GuideStyle {
            get {
                return ((DashStyle)(this["GuideStyle"]));
            }
        }
        
        /// <summary>
        /// ガイドバー色
        /// </summary>
        public Color GuideColor {
            get {
                return Color.FromArgb(255, 0, 128, 255);
            }
        }
        
        /// <summary>
        /// 非リンクオブジェクト時の選択ハンドル色
        /// </summary>
        public Color NoLinkRtHandleColor {
            get {
                return Color.FromArgb(255, 255, 0, 0);
            }
        }
        
        /// <summary>
        /// ルーラーを表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RulerVisible {
            get {
                return ((bool)(this["RulerVisible"]));
            }
        }
        
        /// <summary>
        /// 印刷可能エリアを表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintAreaVisible {
            get {
                return ((bool)(this["PrintAreaVisible"]));
            }
        }
        
        /// <summary>
        /// マージンエリアを表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MarginAreaVisible {
            get {
                return ((bool)(this["MarginAreaVisible"]));
            }
        }
        
        /// <summary>
        /// 拡張印刷ダイアログのメッセージを表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExPrintDialogSetting {
            get {
                return ((bool)(this["ExPrintDialogSetting"]));
            }
        }
        
        /// <summary>
        /// レコード毎印刷のメッセージを表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowPerRecordPrintMessage {
            get {
                return ((bool)(this["ShowPerRecordPrintMessage"]));
            }
        }
        
        /// <summary>
        /// 部数無効のメッセージを表示
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CopyNumInvalidMessageSetting {
            get {
                return ((bool)(this["CopyNumInvalidMessageSetting"]));
            }
        }
        
        /// <summary>
        /// 最近使ったファイルの最大数
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int RecentFiles_Maximum {
            get {
                return ((int)(this["RecentFiles_Maximum"]));
            }
        }
        
        /// <summary>
        /// 元に戻す回数の最大数
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int UndoTimes_Maximum {
            get {
                return ((int)(this["UndoTimes_Maximum"]));
            }
        }
        
        /// <summary>
        /// ガイドバーの最大数
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int GuideBars_Maximum {
            get {
                return ((int)(this["GuideBars_Maximum"]));
            }
        }
        
        /// <summary>
        /// 貼り付け位置のずらし量
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double PasteOffset_Value {
            get {
                return ((double)(this["PasteOffset_Value"]));
            }
        }
        
        /// <summary>
        /// 表示倍率の最小値 (%)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double ZoomRatio_Minimum {
            get {
                return ((double)(this["ZoomRatio_Minimum"]));
            }
        }
        
        /// <summary>
        /// 表示倍率の最大値 (%)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("800")]
        public double ZoomRatio_Maximum {
            get {
                return ((double)(this["ZoomRatio_Maximum"]));
            }
        }
        
        /// <summary>
        /// 表示倍率の増減量 (%)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double ZoomRatio_Delta {
            get {
                return ((double)(this["ZoomRatio_Delta"]));
            }
        }
        
        /// <summary>
        /// デスクサイズの単位
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mm")]
        public UnitType DeskSizeUnit {
            get {
                return ((UnitType)(this["DeskSizeUnit"]));
            }
        }
        
        /// <summary>
        /// デスクの幅
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public double DeskWidth {
            get {
                return ((double)(this["DeskWidth"]));
            }
        }
        
        /// <summary>
        /// デスクの高さ
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public double DeskHeight {
            get {
                return ((double)(this["DeskHeight"]));
            }
        }
        
        /// <summary>
        /// パーツの最大幅
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public double PartsWidth_Maximum {
            get {
                return ((double)(this["PartsWidth_Maximum"]));
            }
        }
        
        /// <summary>
        /// パーツの最大高さ
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public double PartsHeight_Maximum {
            get {
                return ((double)(this["PartsHeight_Maximum"]));
            }
        }
        
        /// <summary>
        /// 文書ファイルの形式
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NewFormatFile")]
        public FileFormatType Document_FileFormat {
            get {
                return ((FileFormatType)(this["Document_FileFormat"]));
            }
        }
        
        /// <summary>
        /// ラベル作成文書ファイルの拡張子
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".EDL")]
        public string Document_LFileExtension {
            get {
                return ((string)(this["Document_LFileExtension"]));
            }
        }
        
        /// <summary>
        /// カード文書ファイルの拡張子
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".EDC")]
        public string Document_CFileExtension {
            get {
                return ((string)(this["Document_CFileExtension"]));
            }
        }
        
        /// <summary>
        /// ラベル作成印刷ファイルの拡張子
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".EDLP")]
        public string Document_LPrintFile_Extension {
            get {
                return ((string)(this["Document_LPrintFile_Extension"]));
            }
        }
        
        /// <summary>
        /// カード印刷ファイルの拡張子
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".EDCP")]
        public string Document_CPrintFile_Extension {
            get {
                return ((string)(this["Document_CPrintFile_Extension"]));
            }
        }
        
        /// <summary>
        /// ラベル作成文書ファイルのヘッダー
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EvvoDexLabelDocument")]
        public string Document_LFileHeader {
            get {
                return ((string)(this["Document_LFileHeader"]));
            }
        }
        
        /// <summary>
        /// カード文書ファイルのヘッダー
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EvvoDexCardDocument")]
        public string Document_CFileHeader {
            get {
                return ((string)(this["Document_CFileHeader"]));
            }
        }
        
        /// <summary>
        /// ラベル形状
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int FormStyle {
            get {
                return ((int)(this["FormStyle"]));
            }
        }
        
        /// <summary>
        /// 縁なし印刷の幅方向オフセット
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.5")]
        public double EdgeLessOffSetWidth {
            get {
                return ((double)(this["EdgeLessOffSetWidth"]));
            }
        }
        
        /// <summary>
        /// 縁なし印刷の高さ方向オフセット
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.5")]
        public double EdgeLessOffSetHeight {
            get {
                return ((double)(this["EdgeLessOffSetHeight"]));
            }
        }
        
        /// <summary>
        /// 縁なし印刷のデザインオフセット
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.5")]
        public double EdgeLessDesignOffSet {
            get {
                return ((double)(this["EdgeLessDesignOffSet"]));
            }
        }
        
        /// <summary>
        /// 長尺用紙の縁なしオフセット
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double EdgeLessLongPapOffset {
            get {
                return ((double)(this["EdgeLessLongPapOffset"]));
            }
        }
        
        /// <summary>
        /// 長尺用紙とみなす用紙長
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double LongPapThreshold {
            get {
                return ((double)(this["LongPapThreshold"]));
            }
        }
        
        /// <summary>
        /// 用紙グループ名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("標準")]
        public string PaperGroupName {
            get {
                return ((string)(this["PaperGroupName"]));
            }
        }
        
        /// <summary>
        /// 用紙メーカー名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("(標準)")]
        public string PaperCompanyName {
            get {
                return ((string)(this["PaperCompanyName"]));
            }
        }
        
        /// <summary>
        /// ラベル作成版の標準用紙名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ラベル 101.6×127")]
        public string PaperProductName_Label {
            get {
                return ((string)(this["PaperProductName_Label"]));
            }
        }
        
        /// <summary>
        /// カード版の標準用紙名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("カード 85.6×54")]
        public string PaperProductName_Card {
            get {
                return ((string)(this["PaperProductName_Card"]));
            }
        }
        
        /// <summary>
        /// ユーザー定義用紙の名前
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ユーザー定義用紙")]
        public string CustomPaperProductName {
            get {
                return ((string)(this["CustomPaperProductName"]));
            }
        }
        
        /// <summary>
        /// システム用紙グループ名1
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("標準")]
        public string SystemPaperGroupName1 {
            get {
                return ((string)(this["SystemPaperGroupName1"]));
            }
        }
        
        /// <summary>
        /// システム用紙グループ名3
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("長尺")]
        public string SystemPaperGroupName3 {
            get {
                return ((string)(this["SystemPaperGroupName3"]));
            }
        }
        
        /// <summary>
        /// オプション用紙グループ名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("オプション")]
        public string OptionGroupPaper {
            get {
                return ((string)(this["OptionGroupPaper"]));
            }
        }
        
        /// <summary>
        /// 専用紙グループ名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("専用紙")]
        public string EllisGroupPaper {
            get {
                return ((string)(this["EllisGroupPaper"]));
            }
        }
        
        /// <summary>
        /// 専用プリンタのドライバー名
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EvvoDex Card Printer")]
        public string EllisPrinter {
            get {
                return ((string)(this["EllisPrinter"]));
            }
        }
        
        /// <summary>
        /// シートの使用用途
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ラベル")]
        public string SheetUse {
            get {
                return ((string)(this["SheetUse"]));
            }
        }
        
        /// <summary>
        /// 用紙仕様
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("片面")]
        public string SheetSurfaces {
            get {
                return ((string)(this["SheetSurfaces"]));
            }
        }
        
        /// <summary>
        /// 用紙仕様種別
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SurfacesType {
            get {
                return ((int)(this["SurfacesType"]));
            }
        }
        
        /// <summary>
        /// 用紙の詳細用途
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SheetUseDetail {
            get {
                return ((int)(this["SheetUseDetail"]));
            }
        }
        
        /// <summary>
        /// 用紙の標準向き (横)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DefaultLandscape {
            get {
                return ((bool)(this["DefaultLandscape"]));
            }
        }
        
        /// <summary>
        /// 用紙の反転可否
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Reversible {
            get {
                return ((bool)(this["Reversible"]));
            }
        }
        
        /// <summary>
        /// 用紙の反転印刷
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReversiblePrint {
            get {
                return ((bool)(this["ReversiblePrint"]));
            }
        }
        
        /// <summary>
        /// 用紙種別
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Custom")]
        public global::System.Drawing.Printing.PaperKind PaperKind {
            get {
                return ((global::System.Drawing.Printing.PaperKind)(this["PaperKind"]));
            }
        }
        
        /// <summary>
        /// 用紙の単位
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mm")]
        public UnitType PaperUnit {
            get {
                return ((UnitType)(this["PaperUnit"]));
            }
        }
        
        /// <summary>
        /// マージンの単位
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mm")]
        public UnitType MarginUnit {
            get {
                return ((UnitType)(this["MarginUnit"]));
            }
        }
        
        /// <summary>
        /// 左マージン
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double MarginLeft_Default {
            get {
                return ((double)(this["MarginLeft_Default"]));
            }
        }
        
        /// <summary>
        /// 上マージン
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double MarginTop_Default {
            get {
                return ((double)(this["MarginTop_Default"]));
            }
        }
        
        /// <summary>
        /// 右マージン
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double MarginRight_Default {
            get {
                return ((double)(this["MarginRight_Default"]));
            }
        }
        
        /// <summary>
        /// 下マージン
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double MarginBottom_Default {
            get {
                return ((double)(this["MarginBottom_Default"]));
            }
        }
        
        /// <summary>
        /// 用紙幅の最小値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double PaperWidth_Minimum {
            get {
                return ((double)(this["PaperWidth_Minimum"]));
            }
        }
        
        /// <summary>
        /// 用紙長の最小値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double PaperLength_Minimum {
            get {
                return ((double)(this["PaperLength_Minimum"]));
            }
        }
        
        /// <summary>
        /// ラベル作成版の用紙幅の最大値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("215.9")]
        public double PaperWidth_Maximum_Label {
            get {
                return ((double)(this["PaperWidth_Maximum_Label"]));
            }
        }
        
        /// <summary>
        /// ラベル作成版の用紙長の最大値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public double PaperLength_Maximum_Label {
            get {
                return ((double)(this["PaperLength_Maximum_Label"]));
            }
        }
        
        /// <summary>
        /// カード版の用紙幅の最大値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double PaperWidth_Maximum_Card {
            get {
                return ((double)(this["PaperWidth_Maximum_Card"]));
            }
        }
        
        /// <summary>
        /// カード版の用紙長の最大値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double PaperLength_Maximum_Card {
            get {
                return ((double)(this["PaperLength_Maximum_Card"]));
            }
        }
        
        /// <summary>
        /// ラベル幅の初期値 (mm)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double LabelWidth_Default {
            get {
                return ((double)(this["LabelWidth_Default"]));
            }
        }
        
        /// <summary>
        /// ラベル長の初期値 (mm)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public double LabelLength_Default {
            get {
                return ((double)(this["LabelLength_Default"]));
            }
        }
        
        /// <summary>
        /// ラベル幅の初期値 (inch)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double LabelWidth_Default_Inch {
            get {
                return ((double)(this["LabelWidth_Default_Inch"]));
            }
        }
        
        /// <summary>
        /// ラベル長の初期値 (inch)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double LabelLength_Default_Inch {
            get {
                return ((double)(this["LabelLength_Default_Inch"]));
            }
        }
        
        /// <summary>
        /// 横方向ラベル数の最大値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int HorzLabelNum_Maximum {
            get {
                return ((int)(this["HorzLabelNum_Maximum"]));
            }
        }
        
        /// <summary>
        /// 縦方向ラベル数の最大値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int VertLabelNum_Maximum {
            get {
                return ((int)(this["VertLabelNum_Maximum"]));
            }
        }
        
        /// <summary>
        /// 印刷時のイメージ展開サイズの上限
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public int ImageExpandSize_Maximum {
            get {
                return ((int)(this["ImageExpandSize_Maximum"]));
            }
        }
        
        /// <summary>
        /// 文字をつぶさずに縮める比率の下限
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double FontFlatRatio_Minimum {
            get {
                return ((double)(this["FontFlatRatio_Minimum"]));
            }
        }
        
        /// <summary>
        /// 名前の文字間隔の最小値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double NameCharacterSpacing_Minimum {
            get {
                return ((double)(this["NameCharacterSpacing_Minimum"]));
            }
        }
        
        /// <summary>
        /// 名前の文字間隔の最大値
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double NameCharacterSpacing_Maximum {
            get {
                return ((double)(this["NameCharacterSpacing_Maximum"]));
            }
        }
        
        /// <summary>
        /// 名前の文字間隔 (狭い)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.2")]
        public double NameCharacterSpacing_Narrow {
            get {
                return ((double)(this["NameCharacterSpacing_Narrow"]));
            }
        }
        
        /// <summary>
        /// 名前の文字間隔 (標準)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double NameCharacterSpacing_Normal {
            get {
                return ((double)(this["NameCharacterSpacing_Normal"]));
            }
        }
        
        /// <summary>
        /// 名前の文字間隔 (広い)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double NameCharacterSpacing_Wide {
            get {
                return ((double)(this["NameCharacterSpacing_Wide"]));
            }
        }
        
        /// <summary>
        /// セルピッチ解像度の最小値 (dpi)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int CellPitchRes_Minimum {
            get {
                return ((int)(this["CellPitchRes_Minimum"]));
            }
        }
        
        /// <summary>
        /// セルピッチ解像度の最大値 (dpi)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2400")]
        public int CellPitchRes_Maximum {
            get {
                return ((int)(this["CellPitchRes_Maximum"]));
            }
        }
    }
}
