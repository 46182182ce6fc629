/*
 * Holds one print history entry as a serializable set of read/write properties: time, document
 * name, record and copy totals, form, printer, record lines, DB path, target sheet and a job-start
 * flag. Every property only stores and returns its field, so no value is checked or copied.
 */
using System;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 履歴共通クラス
    /// </summary>
    [Serializable]
    public class HistoryParts
    {
        /// <summary>
        /// The initializer stamps each instance with its creation time, so StartTime holds that
        /// moment unless a caller assigns the print time.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        private string docName = string.Empty;
        private int recordNo		= 0;
        private int copies			= 0;
        private string formName     = string.Empty;
        private string printerName  = string.Empty;
        /// <summary>
        /// Starts as five null entries, but the RecordInfo setter accepts an array of any length or
        /// null, so readers should not rely on five items.
        /// </summary>
        private string[] recordInfo	= new string[5];   //5件表示
        private string dbPath       = string.Empty;
        private int targetSheet     = 1;
        private bool jobStart		= false;

        //印刷時刻
        public DateTime StartTime
        {
            get { return this.startTime; }
            set { startTime = value; }
        }

        //文書名
        public string DocName
        {
            get { return this.docName; }
            set { this.docName = value; }
        }

        //総件数
        public int RecordNo
        {
            get { return this.recordNo; }
            set { this.recordNo = value; }
        }

        //総部数
        public int Copies
        {
            get { return this.copies; }
            set { this.copies = value; }
        }

        //入力フォーム
        public string FormName
        {
            get { return this.formName; }
            set { this.formName = value; }
        }

        //プリンタアドレス
        public string PrinterName
        {
            get { return this.printerName; }
            set { this.printerName = value; }
        }

        //レコード情報
        public string[] RecordInfo
        {
            // Returns the stored array itself, so changing one of its elements changes this entry.
            get { return this.recordInfo; }
            set { this.recordInfo = value; }
        }

        //埋込DB確認用
        public string DbPath
        {
            get { return this.dbPath; }
            set { this.dbPath = value; }
        }

        //該当シート
        public int TargetSheet
        {
            get { return this.targetSheet; }
            set { this.targetSheet = value; }
        }

        //ジョブの開始か
        public bool JobStart
        {
            get { return this.jobStart; }
            set { this.jobStart = value; }
        }
    }
}
