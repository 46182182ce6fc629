/*
 * A borderless splash window is shown by the static ShowSplash and closed only after two things
 * have happened: at least SplashWaitTime milliseconds have passed, and the application has raised
 * its first Idle event. A worker thread polls the clock and sets tickTimeEnd. Application_Idle
 * sets appliIdle and then unsubscribes itself. Whichever side sees both conditions first claims
 * the close through Interlocked.CompareExchange on splashClosing, so SplashEnd runs once on that
 * path. The worker marshals the close with Invoke, and the idle handler closes the form directly
 * on the UI thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;


namespace EvvoDex.Template
{
    public class SplashForm : Form
    {
        #region デザイナ
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImage = Properties.Resources.LabelCreateLITE_SP;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(500, 300);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LabelCreate";
            this.ResumeLayout(false);
        }
        #endregion

        private static SplashForm _splash = null;
        private static bool tickTimeEnd = false;
        private static bool appliIdle = false;
        /// <summary>
        /// The value 0 means no close has been claimed yet, and 1 means one path has already
        /// started SplashEnd.
        /// </summary>
        private static int splashClosing = 0;
        private static readonly int SplashWaitTime = 1000;
        private static long startTime;

        private delegate void EndSplash();

        /// <summary>
        /// スプラッシュ起動処理
        /// </summary>
        public static void ShowSplash()
        {
            // _splash is never reset to null, so after the first call every later call does
            // nothing.
            if (_splash == null)
            {
                //  スプラッシュフォーム生成
                Application.Idle += new EventHandler(Application_Idle);
                _splash = new SplashForm();
                _splash.Show();

                // The start time must be recorded before the thread starts, or the first elapsed
                // check would use a stale value.
                TimeStart();
                Thread thread = new Thread(new ThreadStart(IsPassed));
                thread.Start();
            }
        }

        /// <summary>
        /// 計測開始時刻を記録します
        /// </summary>
        private static void TimeStart()
        {
            startTime = DateTime.Now.Ticks;
        }

        /// <summary>
        /// 時間経過を測定
        /// </summary>
        private static void IsPassed()
        {
            try
            {
                while (!tickTimeEnd)
                {
                    long elapsedTime = DateTime.Now.Ticks;
                    // Ticks are 100 ns units, so dividing by 10000 gives milliseconds. For
                    // example, 12,000,000 ticks gives 1200 ms, which is over 1000.
                    if ((elapsedTime - startTime) / 10000 > SplashWaitTime)
                    {
                        // Setting this flag ends the loop after this pass. If the application is
                        // not idle yet, Application_Idle later sees the flag and closes the form.
                        tickTimeEnd = true;
                        if (appliIdle && Interlocked.CompareExchange(ref splashClosing, 1, 0) == 0)
                        {
                            //スプラッシュ終了処理の起動
                            EndSplash endsplash = new EndSplash(SplashEnd);
                            // Invoke runs SplashEnd on the thread that owns the form and blocks
                            // the worker until it finishes.
                            _splash.Invoke(endsplash);
                        }
                    }
                }
            }
            catch (ArithmeticException)
            {
            }
        }

        /// <summary>
        /// スプラッシュ終了の許可を得る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void Application_Idle(object sender, EventArgs e)
        {
            if (_splash != null && !_splash.IsDisposed)
            {
                //一定時間を通過した場合は強制的にスプラッシュ終了
                if (tickTimeEnd && Interlocked.CompareExchange(ref splashClosing, 1, 0) == 0)
                {
                    // The timeout already passed before the first idle, so the form closes right
                    // here.
                    SplashEnd();
                }
                //アプリケーションが正常に起動していれば、スプラッシュ終了へ
                appliIdle = true;
                // Removing a new delegate works because delegates compare equal by target and
                // method, so the handler runs for the first idle only.
                Application.Idle -= new EventHandler(Application_Idle);
            }
        }

        /// <summary>
        /// 時間経過を観察し、tickTimeEndにヒットすればスプラッシュが終わるようにするプロパティ
        /// </summary>
        public static bool TickTimeEnd
        {
            get
            {
                return tickTimeEnd;
            }
            set
            {
                tickTimeEnd = value;
                // Setting this to true after the application has gone idle closes the splash at
                // once on the calling thread.
                if (appliIdle && tickTimeEnd)
                {
                    SplashEnd();
                }
            }
        }

        public static SplashForm splash
        {
            get
            {
                return _splash;
            }
        }

        /// <summary>
        /// スプラッシュ終了処理
        /// </summary>
        private static void SplashEnd()
        {
            _splash.Close();
            _splash.Dispose();
        }

        public SplashForm()
        {
            InitializeComponent();
            UtilityResource.SetIcon(this);                                  //Icon
            // Replaces the image set in InitializeComponent with the configured background.
            this.BackgroundImage = UtilityResource.GetBackGroundImage();    //Background

            UtilityResource.SetTitle(this);
        }

    }
}
