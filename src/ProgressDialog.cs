/*
 * Shows a marquee progress dialog, set up from a ProgressConfig, that closes itself once a shared
 * import-finished flag is set and a minimum display time has passed. On Load a BackgroundWorker
 * polls AppShareCommand.dbImportClose together with timerEnd, which a one-shot thread-pool timer
 * sets after 1000 ms, and marshals Close onto the UI thread. The cancel button marks the config as
 * cancelled and restarts the timer, so the dialog stays open for at least another second.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using EvvoDex.Template.Database;
using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
    /// <summary>
    /// 進捗状況表示ダイアログ
    /// </summary>
    public partial class ProgressDialog : Form
    {
        private BackgroundWorker closeWorker;
        /// <summary>
        /// Carries the timer into its own callback so that TimerTask can dispose it.
        /// </summary>
        private class StateObjClass
        {
            public System.Threading.Timer TimerReference;
            public bool TimerCanceled;
        }
        /// <summary>
        /// Minimum display time in milliseconds, used both for the first run and for the restart
        /// after cancel.
        /// </summary>
        private int timerTick = 1000;
        private ProgressConfig config;

        public ProgressDialog(ProgressConfig _config)
        {
            InitializeComponent();
            config = _config;
            this.FormClosing += new FormClosingEventHandler(this.ImportProgress_FormClosing);
            this.Load += new EventHandler(ImportProgress_Load);
            // ViewSetup reads MessageList[0], so the config needs at least one message.
            ViewSetup(config);
            this.TopMost = true;
        }
        /// <summary>
        /// View初期化
        /// </summary>
        /// <param name="config">反映情報</param>
        private void ViewSetup(ProgressConfig config)
        {
            this.Size = new Size(config.Width, config.Height);
            this.label1.Text = config.MessageList[0];
            this.Text = config.Title;
            // WithoutCancel hides the button, which leaves no way to cancel from this dialog.
            if (config.Type == ProgressViewType.WithoutCancel)
            {
                this.cancelButton.Visible = false;
            }
        }

        /// <summary>
        /// タイマ起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ImportProgress_Load(object sender, EventArgs e)
        {
            closeWorker = new BackgroundWorker();
            closeWorker.WorkerSupportsCancellation = true;
            closeWorker.WorkerReportsProgress = true;
            closeWorker.DoWork += new DoWorkEventHandler(closeWorker_DoWork);
            // Polling starts in Load, when the window handle already exists, so the Invoke in
            // Watcher has a handle to target.
            closeWorker.RunWorkerAsync();
            RunTimer(timerTick);
        }

        /// <summary>
        /// フォーム表示終了待ちスレッド用ハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させた要素</param>
        /// <param name="e">イベント引数</param>
        private void closeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Watcher();
        }
        /// <summary>
        /// フォーム終了時にBackgroundWorkerを破棄する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks the worker to stop and disposes it, ignoring any exception, and then drops
            // TopMost.
            if (closeWorker != null)
            {
                try
                {
                    closeWorker.CancelAsync();
                    closeWorker.Dispose();
                }
                catch { }
            }
            this.TopMost = false;
        }

        /// <summary>
        /// フォーム終了用デリゲート
        /// </summary>
        private delegate void closeForm();
        /// <summary>
        /// フォーム終了メソッド
        /// </summary>
        private void CloseMyForm()
        {
            this.Close();
        }

        /// <summary>
        /// データインポート終了監視メソッド
        /// </summary>
        private void Watcher()
        {
            while (true)
            {
                // Both conditions are needed: an import that ends after 200 ms still waits for the
                // 1000 ms timer, and the timer alone never closes the dialog.
                if (AppShareCommand.dbImportClose && timerEnd)
                {
                    closeForm del = new closeForm(CloseMyForm);
                    // Close has to run on the UI thread, so it is marshalled with Invoke; the loop
                    // then returns and the worker ends.
                    this.Invoke(del);
                    return;
                }
                // Checks again every 100 ms.
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Set to true by TimerTask on a thread-pool thread, read by Watcher, and cleared again by
        /// cancelButton_Click.
        /// </summary>
        private bool timerEnd;
        /// <summary>
        /// タイマ起動
        /// </summary>
        /// <param name="timer">タイマ計測時間</param>
        public void RunTimer(int timer)
        {
            //スレッドに渡すオブジェクトを作成
            StateObjClass stateObj = new StateObjClass();
            stateObj.TimerCanceled = false;

            //TimerCallback（タイマーでスレッドプールのスレッドに実行させるメソッドのデリゲート）を作成
            TimerCallback timerDelegate = new TimerCallback(TimerTask);

            //Timerオブジェクトを作成して、起動
            System.Threading.Timer stateTimer = new System.Threading.Timer(timerDelegate, stateObj, timer, 0);
            // The timer was created with period 0, so it fires only once after the due time;
            // keeping its reference lets TimerTask dispose it.
            stateObj.TimerReference = stateTimer;
        }
        /// <summary>
        /// タイマー終了メソッド
        /// </summary>
        /// <param name="StateObj"></param>
        private void TimerTask(Object StateObj)
        {
            StateObjClass onj = (StateObjClass)StateObj;
            // Only marks the minimum time as passed; closing is left to Watcher.
            timerEnd = true;
            onj.TimerReference.Dispose();
        }
        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Sets Cancel and clears TrueEnd on the config object passed to the constructor.
            config.Cancel = true;
            // The type has to be exactly QueryProgressConfig, not a subclass; for it MessageList
            // needs a second entry, which is shown while cancelling.
            if (config.GetType() == typeof(QueryProgressConfig))
            {
                label1.Text = config.MessageList[1];
            }
            cancelButton.Enabled = false;
            // Resetting timerEnd and restarting the timer keeps the dialog up for at least another
            // 1000 ms after cancel, even if dbImportClose is already set.
            timerEnd = false;
            config.TrueEnd = false;
            RunTimer(timerTick);
        }
    }
}
