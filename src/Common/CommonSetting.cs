/*
 * Stores machine-wide settings: per-product keys, versions and CSV folders, a barcode adjustment,
 * a high-quality paper flag, and the folders for the common settings file and the print history.
 * Both folder paths are built under the common application data folder and end with a directory
 * separator, so the file-path properties append a file name and extension directly. Keys, versions
 * and CSV folders are each four-slot arrays, and every Get/Set method reads or writes only the
 * slot chosen by the integer value of Program.pType.
 */
using System;
using System.IO;
using EvvoDex.Core.Common;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Common {
    /// <summary>
    /// 共通設定情報
    /// </summary>
    [Serializable]
    public class CommonSetting {
        #region フィールド
        // プロダクトキー
        private string[] proKeys = new string[4];

        // バージョン情報
        private string[] version = new string[4];

        // 共通設定の保存先
        private string commonSaveDir =
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + Path.DirectorySeparatorChar
                + Folder.CompanyName
                + Path.DirectorySeparatorChar
                + Folder.ProductCommonName
                + Path.DirectorySeparatorChar
                + Settings.Default.CommonFolder
                + Path.DirectorySeparatorChar;

        // 履歴ディレクトリ
        private const string PrintLogDir = "PrintLog";

        // 印刷データ履歴保存フォルダ
        private string historySaveDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                        + Path.DirectorySeparatorChar + Folder.CompanyName
                                        + Path.DirectorySeparatorChar + Folder.AppDataFolderName
                                        + Path.DirectorySeparatorChar + PrintLogDir + Path.DirectorySeparatorChar;
        //CSVファイル保存フォルダ
        private string[] csvSaveDirs = new string[4];

        // バーコードアジャスト
        private int barcodeAdjust;

        // 高画質プリントを利用するかどうか
        private bool useHighQualityPaper;
        #endregion

        #region プロパティ
        /// <summary>
        /// キー配列
        /// </summary>
        public string[] ProKeys {
            get { return proKeys; }
            set { proKeys = value; }
        }

        /// <summary>
        /// バージョン配列
        /// </summary>
        public string[] Version {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// テレスコ印刷履歴ファイル保存先パスを返す (XML)
        /// </summary>
        /// <returns></returns>
        public String XmlHistorySaveDir() {
            return this.historySaveDir;
        }

        /// <summary>
        /// テレスコ印刷履歴ファイルのパスを返す (XML)
        /// </summary>
        public String HistoryFilePath {
            get {
                // Has no setter, so the history file always lives in historySaveDir;
                // XmlHistorySaveDir returns that same folder without the file name.
                return this.historySaveDir + Settings.Default.PrintLogFile + Settings.Default.PrintLogExtension;
            }
        }

        /// <summary>
        /// 全体共通設定ファイルパスを返す
        /// </summary>
        public String CommonSettingFile {
            get {
                // Uses the same extension setting as the history file and follows CommonSaveDir,
                // so assigning CommonSaveDir moves the settings file too.
                return this.commonSaveDir + Settings.Default.CommonSettingFile + Settings.Default.PrintLogExtension;
            }
        }

        /// <summary>
        /// 共通設定の保存パス
        /// </summary>
        public String CommonSaveDir {
            get { return commonSaveDir ; }
            set { commonSaveDir = value ; }
        }

        /// <summary>
        /// テレスコツールのCSV保存先
        /// </summary>
        public String[] CsvSaveDirs {
            get { return csvSaveDirs; }
            set { csvSaveDirs = value ; }
        }

        /// <summary>
        /// バーコードアジャスト
        /// </summary>
        public int BarcodeAdjust {
            get { return this.barcodeAdjust; }
            set { this.barcodeAdjust = value; }
        }

        /// <summary>
        /// 高画質プリントを利用するかどうか
        /// </summary>
        public bool UseHighQualityPaper {
            get { return this.useHighQualityPaper; }
            set { this.useHighQualityPaper = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// CSV保存先パス取得
        /// </summary>
        /// <returns></returns>
        internal String GetCsvSaveDir() {
            // Program.pType must cast to a value from 0 to 3; any other value throws
            // IndexOutOfRangeException, as in the other indexed accessors below. If the array has
            // been replaced with a shorter one or null, these accessors fail the same way.
            return csvSaveDirs[(int)Program.pType];
        }

        /// <summary>
        /// CSV保存先パスセット
        /// </summary>
        internal void SetCsvSaveDir(string path) {
            csvSaveDirs[(int)Program.pType]=path;
        }

        /// <summary>
        /// プロダクトキー取得
        /// </summary>
        /// <returns></returns>
        internal String GetProKeys() {
            return proKeys[(int)Program.pType];
        }

        /// <summary>
        /// プロダクトキーセット
        /// </summary>
        internal void SetProKeys(string key) {
            proKeys[(int)Program.pType] = key;
        }

        /// <summary>
        /// バージョン取得
        /// </summary>
        /// <returns></returns>
        internal String GetVersion() {
            // Goes through the Version property rather than the field, so an array assigned
            // through Version is the one read and written.
            return Version[(int)Program.pType];
        }

        /// <summary>
        /// バージョンセット
        /// </summary>
        /// <param name="key"></param>
        internal void SetVersion(string key) {
            Version[(int)Program.pType] =key;
        }
        #endregion
    }
}
