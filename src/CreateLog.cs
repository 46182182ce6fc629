/*
 * Provides one shared logger that sends System.Diagnostics.Trace output to a text file.
 * GetInstance creates the instance on first use and calls Initilize. Initilize gets the file path
 * from GeneratePath, wraps it in a TextWriterTraceListener and registers that listener with Trace.
 * WriteLine then writes through Trace, so each line reaches every registered Trace listener, this
 * file among them.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using EvvoDex.Core.Common;

namespace EvvoDex.Template
{
    /// <summary>
    /// ログファイル作成処理クラス
    /// </summary>
    public class CreateLog
    {
        /// <summary>
        /// ログファイル名
        /// </summary>
        const string logFile = "logFile.txt";

        /// <summary>
        /// ログファイル再利用のインスタンス
        /// </summary>
        private static CreateLog log;

        /// <summary>
        /// ログファイル書込みのインスタンス
        /// </summary>
        private TextWriterTraceListener logListener;

        /// <summary>
        /// 参照用パス
        /// </summary>
        private string logPath = string.Empty;

        /// <summary>
        /// デフォルトコンストラクタ(非公開)
        /// </summary>
        protected CreateLog()
        {
        }

        /// <summary>
        /// 取得処理
        /// </summary>
        /// <returns>ログファイル書込み用のインスタンス</returns>
        public static CreateLog GetInstance()
        {
            // The first call creates and initializes the instance; every later call returns that
            // same object without running Initilize again.
            if (log == null)
            {
                log = new CreateLog();
                log.Initilize();
            }
            return log;
        }
        /// <summary>
        /// 再利用のログファイル作成
        /// </summary>
        public void Initilize()
        {
            string log_path = GeneratePath();
            // The listener is created only once per instance, so a repeated Initilize call reuses
            // the existing writer instead of opening the file again.
            if (logListener == null)
            {
                logListener = new TextWriterTraceListener(log_path);
            }

            // Each call adds the listener to the global Trace.Listeners collection.
            System.Diagnostics.Trace.Listeners.Add(logListener);
            // Every Trace write is flushed at once, so log lines reach the file without an
            // explicit Flush or Close.
            System.Diagnostics.Trace.AutoFlush = true;
        }

        /// <summary>
        /// ログファイルパス作成
        /// </summary>
        /// <returns>作成したログファイルのパス</returns>
        private string GeneratePath()
        {
            // The folder is LocalApplicationData, then the company name, then the product name,
            // then the application version, so each version logs into its own folder.
            string log_path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Folder.CompanyName,
                UtilityResource.GetProductName(),
                Application.ProductVersion);

            if (!Directory.Exists(log_path))
            {
                Directory.CreateDirectory(log_path);
            }

            // The file name is appended to the folder, and the result is cached in logPath.
            logPath = log_path + Path.DirectorySeparatorChar + logFile;

            return logPath;
        }
        
        /// <summary>
        /// ログ情報をファイルへ書込む
        /// </summary>
        /// <param name="log">書込むログ情報</param>
        internal void WriteLine(string log)
        {
            try
            {
                // Any exception from the trace write is caught and discarded, so a logging failure
                // never reaches the caller.
                System.Diagnostics.Trace.WriteLine(log);
            }
            catch(Exception)
            {
                
            }
        }
    }
}
