/*
 * Loads and saves a PrintHistory as XML and exports it as Shift_JIS CSV, with file paths taken
 * from the CommonSetting held in Setting. The CSV export has two stages. ConvertToCsvFormat turns
 * each history entry into a 14-field string array on the caller's thread. ChangeToCSVFormat then
 * runs in the background through a delegate, building rows in the shared columnData buffer and
 * passing it to OutPutCSVFile in chunks. SaveEnd is false while that write runs and raises
 * HistorySaveEnd when it finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Documents;
using System.Windows.Forms;

namespace EvvoDex.Template.Common
{
    public class PrintHistoryIO
    {
        #region 定数
        /// <summary>
        /// Appended to the CSV file name that OutPutCSVFile builds when no path is given.
        /// </summary>
        private const string csvExtention = ".CSV";
        #endregion //定数
        #region デリゲート変数
        /// <summary>
        /// Signature matches ChangeToCSVFormat so SelealizeCSV can start it with BeginInvoke on
        /// another thread.
        /// </summary>
        private delegate bool CSVFormat(List<string[]> historyDatas, string filePath, DateTime logTime);
        #endregion // デリゲート変数
        #region ReadOnly変数
        /// <summary>
        /// Prefix for generated CSV file names, taken from Folder.HistoryHeader in the constructor.
        /// </summary>
        private string fileHeader = string.Empty; 
        /// <summary>
        /// One column title per field produced by ConvertToCsvFormat, in the same order; it already
        /// ends with a line break so data rows follow directly.
        /// </summary>
        private readonly string header = "印刷開始時間, ドキュメント名, プリンター名, フォーム名, 印刷部数,"
            + "データベースファイル名, レコードNo, レコード情報1, レコード情報2, レコード情報3, レコード情報4, レコード情報5, シートNo, ジョブ開始" + Environment.NewLine;
        #endregion // RedOnly標準

        #region 非定数変数
        /// <summary>
        /// Buffer shared by ChangeToCSVFormat, which fills it, and OutPutCSVFile, which writes
        /// whatever it holds; for each chunk the fill must come before the write.
        /// </summary>
        private string columnData = string.Empty; 
        /// <summary>
        /// History that Selealize writes; Deserialize replaces it on a successful read and returns
        /// it unchanged when the file is missing.
        /// </summary>
        private PrintHistory ioHistory = new PrintHistory();
        /// <summary>
        /// Starts true, so no export counts as running until ChangeToCSVFormat clears it.
        /// </summary>
        private bool saveEnd = true;
        #endregion

        #region イベント
        /// <summary>
        /// 履歴保存終了イベント
        ///</summary>
        public event EventHandler HistorySaveEnd;
        #endregion // イベント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintHistoryIO()
        {
            this.fileHeader = Folder.HistoryHeader;
        }

        /// <summary>
        /// Assigning true raises HistorySaveEnd with null sender and arguments; assigning false
        /// raises nothing.
        /// </summary>
        public bool SaveEnd
        {
            set {
                this.saveEnd = value;
                // 履歴保存終了したことを知らせる
                if( this.saveEnd )
                    this.HistorySaveEnd( null, null );
            }
            get { return this.saveEnd; }
        }

        /// <summary>
        /// 印刷履歴設定データ保存用ディレクトリとファイル名を得る
        /// </summary>
        /// <returns>1:印刷履歴設定ファイル名(フルパス)</returns>
        private string BaseHistoryPath()
        {
            // Stays empty when Setting is null, so Deserialize finds no file and RemoveBaseHistory
            // deletes nothing.
            string basePath = string.Empty;
            if( this.Setting != null)
            {
                basePath = this.Setting.HistoryFilePath;
            }
            return basePath;
        }

        /// <summary>
        /// 最新の印刷履歴を読み込む
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <returns>プリントヒストリークラス</returns>
        public PrintHistory Deserialize(string filePath)
        {

            FileStream fs = null;


            try
            {
                if (filePath == string.Empty)
                    filePath = BaseHistoryPath();

                // When the file is absent the previous ioHistory is returned, so a first call
                // without a file yields an empty PrintHistory.
                if (File.Exists(filePath) == true)
                {
                    using (fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(PrintHistory));
                        this.ioHistory = (PrintHistory)ser.Deserialize(fs);
                    }
                }

                return this.ioHistory;
            }
            catch (Exception e)
            {
                // Any read or XML error is logged and reported as null, while ioHistory keeps its
                // last value.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintHistory Deserialize Error!!! {0}", e.Message);
                return null;
            }
            finally
            {
                if(fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// 最新の印刷履歴を設定ファイルに保存する。
        /// </summary>
        /// <returns>1:成功/失敗</returns>
        public bool Selealize(string fileName, FileMode mode)
        {
            FileStream fs = null;
            try
            {
                // An empty name writes the configured history file; any other name becomes a file
                // in the XML history directory, e.g. "job1" gives XmlHistorySaveDir() + "job1" +
                // PrintLogExtension.
                if (fileName == string.Empty)
                    fileName = this.setting.HistoryFilePath;
                else
                    fileName = this.setting.XmlHistorySaveDir() + fileName + Settings.Default.PrintLogExtension;

                // ディレクトリ生存チェック
                if (!Directory.Exists(this.Setting.XmlHistorySaveDir()))
                    Directory.CreateDirectory(this.Setting.XmlHistorySaveDir());

                // mode is passed through unchanged, so for example CreateNew on an existing file
                // throws and the call returns false.
                using (fs = new FileStream(fileName, mode, FileAccess.Write))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(PrintHistory));
                    ser.Serialize(fs, this.ioHistory);
                }
                // 作成したファイルに権限を与える。
                bool bResult = Files.SetUsersAccessRule(fileName);
                // A failed permission grant is turned into an exception so it takes the same
                // log-and-return-false path as I/O errors.
                if (!bResult)
                {
                    // 権限を与えていない場合は、例外処理を起こす。
                    throw new Exception();
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintHistory Selealize Error!!! {0}", e.Message);
                return false;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }


            // Reached only when the file was written and the access rule applied.
            return true;
        }

        /// <summary>
        /// 履歴ファイルをコピーする
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        internal string CopyHistoryFile(string guid)
        {
            string copyFilePath = string.Empty;
            // ファイル名を確定。(履歴設定ファイル名)
            string filePath = string.Empty;
            // The source is the configured history file, or the default log file name in
            // CommonSaveDir when none is configured; with Setting null it stays empty and nothing
            // is copied.
            if (Setting != null)
            {
                if (Setting.HistoryFilePath != string.Empty)
                    filePath = Setting.HistoryFilePath;
                else
                    filePath = Setting.CommonSaveDir + Properties.Settings.Default.PrintLogFile + Properties.Settings.Default.PrintLogExtension;
            }

            try
            {
                if (File.Exists(filePath))
                {
                    // The guid goes between the log file name and the extension, e.g. guid "abc"
                    // gives CommonSaveDir + PrintLogFile + "abc" + PrintLogExtension.
                    copyFilePath = this.setting.CommonSaveDir + Properties.Settings.Default.PrintLogFile + guid + Properties.Settings.Default.PrintLogExtension;
                    // File.Copy without the overwrite flag throws when the target exists, which
                    // leads to the catch below.
                    File.Copy(filePath, copyFilePath);
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintHisotryIO CopyHistoryFile Copy Error!!! {0}", e.Message);
                // On failure the caller gets the configured history path instead of a copy path.
                return this.setting.HistoryFilePath;
            }
            // Empty when the source file does not exist.
            return copyFilePath;
        }

        /// <summary>
        /// ファイルを削除する(同名時は上書きとなるが)
        /// </summary>
        /// <param name="removeFile"></param>
        internal void RemoveFile(string removeFile)
        {
            // Missing files are skipped and delete errors are only logged, not passed to the
            // caller.
            if (File.Exists(removeFile))
            {
                try
                {
                    File.Delete(removeFile);
                }
                catch (Exception e)
                {
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintHistoryIO RemoveFile Error!!! {0}", e.Message);
                }
            }
        }

        /// <summary>
        /// 印刷履歴設定ファイルを削除する
        /// </summary>
        internal void RemoveBaseHistory()
        {
            this.RemoveFile(BaseHistoryPath());
        }

        /// <summary>
        /// 最新の印刷履歴をcsvファイルに保存する
        /// </summary>
        /// <returns>1:成功/失敗</returns>
        internal bool SelealizeCSV(PrintHistory history, string filePath, DateTime logTime)
        {
            // Conversion happens here on the caller's thread, so later changes to the history
            // object do not reach the background write.
            List<string[]> historyDatas = ConvertToCsvFormat(history);
            CSVFormat d = new CSVFormat(ChangeToCSVFormat);
            // The result of BeginInvoke is not collected, so true only means the export was
            // started; completion is signalled through SaveEnd.
            d.BeginInvoke(historyDatas, filePath, logTime, null, null);
            return true;
        }

        /// <summary>
        /// 履歴データをCSVFormatに変換する
        /// </summary>
        /// <param name="historyDatas">文字列リスト</param>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="LogTime">ログ日時</param>
        /// <returns>成功/失敗</returns>
        private bool ChangeToCSVFormat(List<string[]> historyDatas, string filePath, DateTime logTime)
        {
            bool bFirst = false;
            bool bSaveLog = false;
            bool bReturn = false;
            long count = 0;
            this.SaveEnd = false;
            // The first chunk starts with the header; later chunks are appended without it.
            columnData = header;
            foreach (string[] historyData in historyDatas)
            {
                // bFirst is true only for the first row after a flushed chunk, when the buffer
                // must be cleared instead of extended.
                if (!bFirst)
                {
                    foreach (string data in historyData)
                    {
                        // Each value is wrapped in double quotes and followed by a comma, so
                        // values a and b become "a","b", with a trailing comma.
                        columnData = columnData + "\"" + data + "\",";
                    }
                }
                else
                {
                    // 二回以降は、一旦見出しを飛ばす。
                    columnData = string.Empty;
                    foreach (string data in historyData)
                    {
                        columnData = columnData + "\"" + data + "\",";
                    }
                    // フラグ処理
                    bFirst = false;
                }
                columnData = columnData + Environment.NewLine;


                // 改行回数は1000回までとする。
                count++;
                // The buffer is flushed once 1001 rows have gone in; e.g. 2500 rows give writes
                // after rows 1001 and 2002, then a final write holding the remaining 498.
                if (count > 1000)
                {
                    // ブーリアン型の設定をシフトする。
                    bFirst = true;
                    // The first flush overwrites the target file because bSaveLog is still false;
                    // each later write appends.
                    bReturn = OutPutCSVFile(filePath, logTime, bSaveLog);
                    bSaveLog = true;
                    count = 0;
                }
            }
            // アペンド状態でない場合でも、必ず見出しを追加してしまう。
            bReturn = OutPutCSVFile(filePath, logTime, bSaveLog);
            this.SaveEnd = true;
            return bReturn;
        }

        /// <summary>
        /// CSVファイルを出力する
        /// </summary>
        /// <param name="filePath">出力先のファイルパス</param>
        /// <returns>処理成功/失敗</returns>
        private bool OutPutCSVFile(string filePath,DateTime logTime , bool addWrite)
        {
            StreamWriter sw = null;
            try
            {
                // printHistory一連のフォルダ
                if (filePath == string.Empty)
                {
                    // The default name is the prefix followed by the year and the month without
                    // zero padding, so month 3 adds "3" and month 12 adds "12".
                    string fileName = string.Format("{0}{1}{2}", fileHeader, logTime.Year.ToString(), logTime.Month.ToString());
                    if (this.Setting != null)
                    {
                        // A configured CSV directory takes priority and is joined with a
                        // separator; otherwise the name is appended to the XML history directory
                        // without adding one.
                        string nowCsvDir = this.Setting.GetCsvSaveDir();
                        if (nowCsvDir != string.Empty && nowCsvDir != null)
                        {
                            if (!Directory.Exists( nowCsvDir ))
                            {
                                Directory.CreateDirectory( nowCsvDir );
                            }
                            filePath = nowCsvDir + Path.DirectorySeparatorChar + fileName + csvExtention;
                        }
                        else
                        {
                            // ディレクトリ生存チェック
                            if (!Directory.Exists(this.Setting.XmlHistorySaveDir()))
                                Directory.CreateDirectory(this.Setting.XmlHistorySaveDir());
                            filePath = this.Setting.XmlHistorySaveDir() + fileName + csvExtention;
                        }
                    }
                }

                // addWrite false creates or overwrites the file and true appends; if filePath is
                // still empty here, the writer throws ArgumentException, which is logged and
                // returned as false.
                using (sw = new StreamWriter(filePath, addWrite, System.Text.Encoding.GetEncoding("Shift_Jis")))
                {
                    sw.WriteLine(columnData);
                }
            }
            catch (IOException e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintHIstoryIO.SelealizeCSV() write IOException Error!!! {0}", e.Message);
                return false;
            }
            catch (ArgumentException e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintHIstoryIO.SelealizeCSV() write ArgumentException Error!!! {0}", e.Message);
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintHIstoryIO.SelealizeCSV() write UnauthorizedAccessException Error!!! {0}", e.Message);
                // 保存先のフォルダー変更を画面に要求する。
                MessageBox.Show("印刷履歴保存を行うフォルダーにアクセスできません。\r\n保存先を指定しなおしてください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                FolderBrowserDialog folderDlg;
                DialogResult res = DialogResult.None;
                // The dialog runs on its own STA thread, and cancelling it keeps the current folder.
                // The new folder only takes effect on the next export, and this write still returns false.
                do
                {
                    folderDlg = new FolderBrowserDialog();
                    folderDlg.Description = "印刷履歴を自動的に保存させるディレクトリを選択してください。";
                    Thread dlgThread = new Thread(new ThreadStart(delegate() { res = folderDlg.ShowDialog(); }));
                    dlgThread.SetApartmentState(ApartmentState.STA);
                    dlgThread.Start();
                    dlgThread.Join();

                } while (res != DialogResult.OK && res != DialogResult.Cancel);

                if (res != DialogResult.OK)
                    return false;

                // The chosen folder goes into the CsvSaveDirs slot indexed by Program.pType cast
                // to int.
                this.Setting.CsvSaveDirs[(int)Program.pType] = folderDlg.SelectedPath;
                return false;
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintHIstoryIO.SelealizeCSV() write Exception Error!!! {0}", e.Message);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }

            return true;
        }

        /// <summary>
        /// 印刷履歴をCSV形式に変換するために、文字列配列に変換する
        /// </summary>
        /// <param name="history">印刷履歴のクラス</param>
        /// <returns>文字列配列リスト</returns>
        private List<string[]> ConvertToCsvFormat(PrintHistory history)
        {
            List<string[]> csvDatas = new List<string[]>();
            // A null history yields an empty list, and ChangeToCSVFormat then writes a header-only
            // file.
            if (history == null)
                return csvDatas;

            List<HistoryParts> hisItem = history.HistoryViewCollection;
            try
            {
                for (int i = 0; i < hisItem.Count; i++)
                {
                    string recordNo;
                    // Negative record numbers are written as "-".
                    if (hisItem[i].RecordNo >= 0)
                        recordNo = hisItem[i].RecordNo.ToString();
                    else
                        recordNo = "-";
                    // RecordInfo must hold at least five entries; JobStart becomes "○" when set
                    // and empty otherwise.
                    string[] itemArry = new string[]{hisItem[i].StartTime.ToString(),hisItem[i].DocName,hisItem[i].PrinterName, hisItem[i].FormName,
                            hisItem[i].Copies.ToString(), hisItem[i].DbPath, recordNo, 
                            hisItem[i].RecordInfo[0],hisItem[i].RecordInfo[1],hisItem[i].RecordInfo[2],hisItem[i].RecordInfo[3],hisItem[i].RecordInfo[4], 
                            hisItem[i].TargetSheet.ToString(), hisItem[i].JobStart?"○":string.Empty};
                    csvDatas.Add(itemArry);
                }
            }
            catch (Exception e)
            {
                // An error on one entry ends the loop, but the rows already converted are still
                // returned.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "PrintHistoryIO.ConvertToCsvFormat() Error!!! {0}", e.Message);
            }
            return csvDatas;
        }

        /// <summary>
        /// Supplies the directories and file names used by the XML and CSV paths above.
        /// </summary>
        public CommonSetting Setting
        {
            get { return setting; }
            set { setting = value; }
        }
        private CommonSetting setting;

        public PrintHistory IoHistory
        {
            get { return ioHistory; }
            set { ioHistory = value; }
        }
    }
}
