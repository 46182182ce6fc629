/*
 * Hosts the property panel that matches a barcode object's type. The constructor builds a
 * Barcode1DPanel and a CustomerPanel, but adds only the 1D panel to the controls. Initialize shows
 * the 1D panel for the listed 1D barcode types and passes the object to it.
 */
namespace EvvoDex.Template
{
	using System.Drawing;
	using System.Windows.Forms;

	using EvvoDex.Core.Parts.Barcode;

	/// <summary>
	/// バーコードの属性を設定するパネル
	/// </summary>
	public class BarcodeSettingsPanel : UserControl
	{
		private BarcodeBase _parts=null;
		private Barcode1DPanel _barcode1DPanel=null;
		private CustomerPanel _customerPanel=null;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="isFrame">図枠か？</param>
		public BarcodeSettingsPanel(bool isFrame)
		{
			this.InitializeComponent();
			
			// Both sub-panels fill this panel and have transparent backgrounds.
			_barcode1DPanel = new Barcode1DPanel(isFrame);
			_barcode1DPanel.Dock = DockStyle.Fill;
			_barcode1DPanel.BackColor = Color.Transparent;
			
			_customerPanel = new CustomerPanel(isFrame);
			_customerPanel.Dock = DockStyle.Fill;
			_customerPanel.BackColor = Color.Transparent;
			
			Controls.Add(_barcode1DPanel);
		}

		/// <summary>
		/// 表示を初期化する
		/// </summary>
		/// <param name="parts">オブジェクト</param>
		public void Initialize(EvvoDex.Core.Parts.Barcode.BarcodeBase parts)
		{
						
			// Barcode1D系ならBarcode1D系のパネルを表示する
			switch(parts.BarcodeType)
			{
				// Only these types swap in the 1D panel; for any other type the current controls
				// stay as they are.
				case BarcodeTypes.Jan8:					
				case BarcodeTypes.Jan13:
				case BarcodeTypes.Code39:
				case BarcodeTypes.Code128:
				case BarcodeTypes.Itf:
				case BarcodeTypes.Nw7:
				case BarcodeTypes.UpcA:
				case BarcodeTypes.UpcE:
				case BarcodeTypes.EAN128:
				
					Controls.Clear();
					Controls.Add(_barcode1DPanel);
					break;
			}
			// Stored before forwarding, so _parts always holds the object from the last Initialize
			// call.
			_parts = parts;

			if(_parts != null)
			{
				switch(_parts.BarcodeType)
				{
					case BarcodeTypes.Jan8:					
					case BarcodeTypes.Jan13:
					case BarcodeTypes.Code39:
					case BarcodeTypes.Code128:
					case BarcodeTypes.Itf:
					case BarcodeTypes.Nw7:
					case BarcodeTypes.UpcA:
					case BarcodeTypes.UpcE:
					case BarcodeTypes.EAN128:
						// Only the listed 1D types are passed to the 1D panel.
						_barcode1DPanel.Initialize(_parts);
						break;
				}
			}

		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップする
		/// </summary>
		/// <param name="disposing">マネージリソースを破棄するか？</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			this.Name = "BarcodeSettingsPanel";
			this.Size = new System.Drawing.Size(245, 450);
			this.ResumeLayout(false);
		}
	}
}
