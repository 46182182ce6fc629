/*
 * Shows barcode settings for a CFT barcode part by hosting a one-dimensional settings panel and
 * loading it from the part. Initialize reads the part's barcode type: for the listed linear types
 * it makes the 1D panel the only child and initializes it. For every type it then copies the
 * part's AutoSetting flag into the 1D panel. Both that step and the AutoSetting property cast the
 * part to FieldBarcodeCft, so they expect a part of that type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    public class BarcodeSettingsPanelCFT : UserControl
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

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BarcodeSettingsPanelCFT";
            this.Size = new System.Drawing.Size(245, 450);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// フィールドバーコードの変更を自動的に補正する
        /// </summary>
        private bool autoSetting = true;
        /// <summary>
        /// The local flag and the part's flag are updated together, so they stay equal as long as
        /// changes go through this setter; the part must already have been supplied through
        /// Initialize.
        /// </summary>
        public bool AutoSetting
        {
            get { return autoSetting; }
            set
            {
                autoSetting = value;

                FieldBarcodeCft fieldPts = _parts as FieldBarcodeCft;
                fieldPts.AutoSetting = value;
            }
        }

        #region メンバ

        // 部品バーコードクラス
        private CFTBarcodeBase _parts;

        // 1次元コード設定用パネル
        private Barcode1DPanelCFT _barcode1DPanel;

        // 2次元コード設定用パネル
        private CustomerPanel _customerPanel;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarcodeSettingsPanelCFT(bool isFrame)
        {
            InitializeComponent();

            // Both panels receive isFrame; the 1D panel also gets a reference back to this panel
            // through BsCFT.
            _barcode1DPanel = new Barcode1DPanelCFT(isFrame);
            _barcode1DPanel.BsCFT = this;
            _barcode1DPanel.Dock = DockStyle.Fill;
            _barcode1DPanel.BackColor = PropertyManager.PanelBackColor;
            _customerPanel = new CustomerPanel(isFrame);
            _customerPanel.Dock = DockStyle.Fill;
            _customerPanel.BackColor = PropertyManager.PanelBackColor;

            // Only the 1D panel is placed in Controls at construction; the customer panel is
            // created and styled but not added here.
            Controls.Add(_barcode1DPanel);
        }

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        /// <param name="parts">設定部品</param>
        public void Initialize(CFTBarcodeBase parts)
        {
            BarcodeTypes barcodeType = parts.BarcodeType;

            // For the nine linear types listed, Controls is cleared and the 1D panel is added
            // again as the only child; for any other type the current children stay as they are.
            // For example, UPCE takes this branch, and the second switch then loads the panel.
            switch (barcodeType)
            {
                case BarcodeTypes.Barcode_Code39:
                case BarcodeTypes.Barcode_Itf:
                case BarcodeTypes.Barcode_GS1_128:
                case BarcodeTypes.NW7:
                case BarcodeTypes.UPCA:
                case BarcodeTypes.UPCE:
                case BarcodeTypes.Barcode_EAN8:
                case BarcodeTypes.Barcode_EAN13:
                case BarcodeTypes.Barcode128:
                    Controls.Clear();
                    Controls.Add(_barcode1DPanel);
                    break;
            }

            _parts = parts;
            if (_parts != null)
            {
                BarcodeTypes barcode = _parts.BarcodeType;

                // Uses the same type list as above, so the panel that was just placed is the one
                // loaded from the part.
                switch (barcode)
                {
                    case BarcodeTypes.Barcode_Code39:
                    case BarcodeTypes.Barcode_Itf:
                    case BarcodeTypes.Barcode_GS1_128:
                    case BarcodeTypes.NW7:
                    case BarcodeTypes.UPCA:
                    case BarcodeTypes.UPCE:
                    case BarcodeTypes.Barcode_EAN8:
                    case BarcodeTypes.Barcode_EAN13:
                    case BarcodeTypes.Barcode128:
                       
                        #region 1次元コード設定

                        _barcode1DPanel.Initialize(_parts);

                        #endregion
                        break;
                }
            }

            FieldBarcodeCft tempParts = _parts as FieldBarcodeCft;
            // Runs for every barcode type and after the panel is loaded, so the panel's flag
            // matches the part even when no panel initialization took place.
            _barcode1DPanel.AutoSetting = tempParts.AutoSetting;
        }

        #endregion

    }
}
