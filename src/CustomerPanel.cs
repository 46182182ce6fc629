/*
 * A settings panel for customer barcodes that holds a single explanatory label and no editable
 * settings.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// カスタマバーコードの設定パネル。カスタマバーコードは書き出せないため、設定項目はありません。
    /// </summary>
    public class CustomerPanel : UserControl
    {
        private IContainer components = null;
        private Label label1;

        /// <summary>
        /// components is never assigned in this class and stays null, so only base.Dispose does any
        /// work.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "カスタマバーコードは未対応です";
            // 
            // CustomerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.label1);
            this.Name = "CustomerPanel";
            this.Size = new System.Drawing.Size(245, 450);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isFrame">図枠か？</param>
        public CustomerPanel(bool isFrame)
        {
            InitializeComponent();
        }
    }
}
