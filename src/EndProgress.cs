using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// 終了待ち表示フォーム
    /// </summary>
    /// <remarks>
    /// Shown on its own thread while the print history is still being saved at exit. The thread
    /// is ended from historyIO_HistorySaveEnd, which closes this form with it.
    /// </remarks>
    public class EndProgress : Form
    {
        private Label messageLabel;
        private ProgressBar progressBar;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EndProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new Point(12, 15);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Text = "印刷履歴を保存しています。しばらくお待ちください。";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(14, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(300, 18);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            // 
            // EndProgress
            // 
            this.ClientSize = new Size(330, 72);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EndProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "終了処理中";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
