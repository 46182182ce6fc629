/*
 * Hosts the property editor for an Ad-System barcode on three tab pages, common, settings and
 * block, each filled with its own panel in the constructor. Assigning Parts checks the value and
 * loads the settings and block panels through InitializeProperty, so DeskBounds must be set first.
 * The common panel is loaded separately through InitializeCommon with a data frame and column
 * names. TargetGroupEnable passes a flag straight to the block panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.ConstrainedExecution;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Library.Barcode;
using EvvoDex.Template.Parts;
using Color = System.Drawing.Color;


namespace EvvoDex.Template
{
    /// <summary>
    /// Ad-SystemバーコードのEditor
    /// </summary>
    public class BarcodeAdProperty : UserControl
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private TabControl tabControl1;
        private TabPage commonPage;
        private TabPage blockPage;
        private TabPage settingsPage;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.commonPage = new System.Windows.Forms.TabPage();
            this.settingsPage = new System.Windows.Forms.TabPage();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.commonPage);
            this.tabControl1.Controls.Add(this.settingsPage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.TabIndex = 0;
            // 
            // commonPage
            // 
            this.commonPage.AutoScroll = true;
            this.commonPage.BackColor = System.Drawing.Color.Transparent;
            this.commonPage.Location = new System.Drawing.Point(4, 21);
            this.commonPage.Margin = new System.Windows.Forms.Padding(0);
            this.commonPage.Name = "commonPage";
            this.commonPage.Padding = new System.Windows.Forms.Padding(3);
            this.commonPage.Size = new System.Drawing.Size(250, 450);
            this.commonPage.TabIndex = 3;
            this.commonPage.Text = "共通";
            // 
            // settingsPage
            // 
            this.settingsPage.AutoScroll = true;
            this.settingsPage.BackColor = System.Drawing.Color.Transparent;
            this.settingsPage.Location = new System.Drawing.Point(4, 21);
            this.settingsPage.Margin = new System.Windows.Forms.Padding(0);
            this.settingsPage.Name = "settingsPage";
            this.settingsPage.Padding = new System.Windows.Forms.Padding(3);
            this.settingsPage.Size = new System.Drawing.Size(250, 450);
            this.settingsPage.TabIndex = 5;
            this.settingsPage.Text = "設定";
            // 
            // blockPage
            // 
            this.blockPage.AutoScroll = true;
            this.blockPage.BackColor = System.Drawing.Color.Transparent;
            this.blockPage.Location = new System.Drawing.Point(4, 21);
            this.blockPage.Margin = new System.Windows.Forms.Padding(0);
            this.blockPage.Name = "blockPage";
            this.blockPage.Padding = new System.Windows.Forms.Padding(3);
            this.blockPage.Size = new System.Drawing.Size(250, 450);
            this.blockPage.TabIndex = 4;
            this.blockPage.Text = "ブロック";
            // 
            // BarcodeAdProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl1);
            this.Name = "BarcodeAdProperty";
            this.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region メンバ

        private FieldBarcodeAd _parts;
        private BarcodeAdCommonPanel _commonPanel;
        private BarcodeAdSettingsPanel _settingsPanel;
        private BlockPanel _blockPanel;

        /// <summary>
        /// インターフェイスをサポートしているか
        /// </summary>
        /// <param name="parts">PartsBase</param>
        /// <returns>サポートしているか</returns>
        public bool IsSupportedParts(PartsBase parts)
        {
            if (parts == null)
            {
                throw new ArgumentNullException();
            }

            // Accepts any BarcodeAd; null is rejected with an exception, so Parts cannot be
            // cleared by assigning null.
            return parts is BarcodeAd;
        }

        public PartsBase Parts
        {
            get { return _parts; }
            set
            {
                if (IsSupportedParts(value))
                {
                    // _parts holds the as-cast result, which is null for a BarcodeAd that is not a
                    // FieldBarcodeAd; InitializeProperty then leaves both panels as they were.
                    _parts = value as FieldBarcodeAd;
                    InitializeProperty();
                }
            }
        }

        /// <summary>
        /// Read by InitializeProperty for the block panel, so assign it before Parts; the default
        /// is a 100 by 100 area at the origin.
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarcodeAdProperty()
        {
            InitializeComponent();

            #region 共通パネル

            // The panels are transparent so the tab page background shows through. Each is created
            // once for the life of the control, and later loads only initialize it again.
            _commonPanel = new BarcodeAdCommonPanel();
            _commonPanel.Dock = DockStyle.Fill;
            _commonPanel.BackColor = Color.Transparent;
            commonPage.Controls.Add(_commonPanel);

            #endregion

            #region 設定パネル

            _settingsPanel = new BarcodeAdSettingsPanel();
            _settingsPanel.Dock = DockStyle.Fill;
            _settingsPanel.BackColor = Color.Transparent;
            settingsPage.Controls.Add(_settingsPanel);

            #endregion

            #region ブロックパネル

            _blockPanel = new BlockPanel();
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = Color.Transparent;
            blockPage.Controls.Add(_blockPanel);

            #endregion

            tabControl1.SizeMode = TabSizeMode.FillToRight;
        }

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        public void InitializeProperty()
        {
            // The common panel is not touched here, because it needs a frame and column list that
            // only InitializeCommon supplies.
            if (_parts != null)
            {
                #region 設定パネル初期化

                _settingsPanel.Initialize(_parts);

                #endregion

                #region ブロックパネル初期化

                _blockPanel.Initialize(_parts,this.DeskBounds);

                #endregion
            }
        }

        #endregion

        internal void TargetGroupEnable(bool state)
        {
            // Passes the flag unchanged to the block panel.
            _blockPanel.TagretGroupEnable(state);
        }

        /// <summary>
        /// 種類ページ (データ種類、コード種類、入力データ) を、部品を内部要素に持つ枠で初期化します。
        /// </summary>
        public void InitializeCommon(EvvoDex.Core.Parts.Frames.DataFrame frame, string[] columnNames)
        {
            // The one-line data is assigned before Initialize runs, so it is already in place when
            // the panel loads the frame and column names.
            _commonPanel.OneLineData = EvvoDex.Template.Common.AppShareCommand.GetOneLineData();
            _commonPanel.Initialize(frame, columnNames);
        }

    }
}
