/*
 * Hosts one BarcodeAdPanel that fills a scrollable user control, and passes Initialize on to it;
 * the page is built once in the constructor and bound to a part later.
 */
using System.ComponentModel;
using System.Windows.Forms;

using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// バーコード(Ad)の設定パネル。コードの種類ごとの設定ページ (BarcodeAdPanel) を載せます。
    /// </summary>
    public class BarcodeAdSettingsPanel : UserControl
    {
        private IContainer components = null;

        /// <summary>コードの種類ごとの設定ページ</summary>
        private BarcodeAdPanel _barcodeAdPanel;

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent adds nothing to components, so it stays null and this check
            // keeps Dispose from failing; the base call disposes child controls such as the page.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BarcodeAdSettingsPanel";
            this.Size = new System.Drawing.Size(245, 450);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarcodeAdSettingsPanel()
        {
            InitializeComponent();

            _barcodeAdPanel = new BarcodeAdPanel();
            _barcodeAdPanel.Dock = DockStyle.Fill;
            _barcodeAdPanel.BackColor = System.Drawing.Color.Transparent;
            Controls.Add(_barcodeAdPanel);
        }

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        /// <param name="parts">設定部品</param>
        public void Initialize(FieldBarcodeAd parts)
        {
            // The page is created in the constructor, so it is never null here; this must be
            // called after construction, before the page is used.
            _barcodeAdPanel.Initialize(parts);
        }
    }
}
