/*
 * Property editor for barcode parts, laid out as three tabs that host a type panel, a settings
 * panel and a block panel created in the constructor. Assigning Parts with a barcode part stores
 * it and runs InitializeProperty, which feeds the settings and block panels. The type panel is
 * filled separately through InitializeCommon with a data frame and column names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;

using EvvoDex.Template;
using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
	public class BarcodeProperty : System.Windows.Forms.UserControl
	{
		private EvvoDex.Core.Parts.Barcode.BarcodeBase _parts;
		private BarcodeCommonPanel _commonPanel;
		private BarcodeSettingsPanel _settingsPanel;
		private BlockPanel _blockPanel;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage settingsPage;
		private System.Windows.Forms.TabPage blockPage;
		private System.Windows.Forms.TabPage commonPage;


		/// <summary>
		/// Throws ArgumentNullException on null; any part that is not a barcode returns false.
		/// </summary>
		public bool IsSupportedParts( EvvoDex.Core.Parts.PartsBase parts )
		{
			if( parts == null ) throw new ArgumentNullException();

			if( parts is EvvoDex.Core.Parts.Barcode.BarcodeBase ) return true;

			return false;
		}

		public EvvoDex.Core.Parts.PartsBase Parts
		{
			set
			{
				// A part that is not a barcode is silently ignored, leaving the previous part and
				// panel contents in place.
				if( IsSupportedParts( value ) )
				{
					this._parts=( EvvoDex.Core.Parts.Barcode.BarcodeBase )value;
					InitializeProperty();
				}
			}
			get
			{
				return this._parts;
			}
		}

		/// <summary>
		/// Passed to the block panel by InitializeProperty, so it must be set before Parts to take
		/// effect.
		/// </summary>
		public EvvoDex.Core.Common.RectD DeskBounds=new RectD( 0, 0, 100, 100 );

		public BarcodeProperty()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			_commonPanel=new BarcodeCommonPanel();
			_commonPanel.Dock=DockStyle.Fill;
			_commonPanel.BackColor=Color.Transparent;
			this.commonPage.Controls.Add(this._commonPanel);

			_settingsPanel=new BarcodeSettingsPanel( false );
			_settingsPanel.Dock=DockStyle.Fill;
			_settingsPanel.BackColor=Color.Transparent;
			this.settingsPage.Controls.Add(this._settingsPanel);

			_blockPanel=new BlockPanel();
			_blockPanel.Dock=DockStyle.Fill;
			_blockPanel.BackColor=Color.Transparent;
			this.blockPage.Controls.Add(this._blockPanel);

		}

		public void InitializeProperty()
		{
			// With no part assigned, neither panel is initialized.
			if( _parts != null )
			{
				_settingsPanel.Initialize( _parts );
				_blockPanel.Initialize( _parts , DeskBounds );
			}
		}

		/// <summary>
		/// 種類ページ (データ種類、コード種類、入力データ) を、部品を内部要素に持つ枠で初期化します。
		/// </summary>
		public void InitializeCommon( EvvoDex.Core.Parts.Frames.DataFrame frame, string[] columnNames )
		{
			_commonPanel.OneLineData = EvvoDex.Template.Common.AppShareCommand.GetOneLineData();
			_commonPanel.Initialize( frame, columnNames );
		}


		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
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
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.TabIndex = 0;
			// 
			// commonPage
			// 
			this.commonPage.AutoScroll = true;
			this.commonPage.Location = new System.Drawing.Point(4, 21);
			this.commonPage.Name = "commonPage";
			this.commonPage.Padding = new System.Windows.Forms.Padding(3);
			this.commonPage.Size = new System.Drawing.Size(250, 450);
			this.commonPage.TabIndex = 5;
			this.commonPage.Text = "種類";
			this.commonPage.UseVisualStyleBackColor = true;
			// 
			// settingsPage
			// 
			this.settingsPage.AutoScroll = true;
			this.settingsPage.Location = new System.Drawing.Point(4, 21);
			this.settingsPage.Name = "settingsPage";
			this.settingsPage.Padding = new System.Windows.Forms.Padding(3);
			this.settingsPage.Size = new System.Drawing.Size(250, 450);
			this.settingsPage.TabIndex = 3;
			this.settingsPage.Text = "設定";
			this.settingsPage.UseVisualStyleBackColor = true;
			// 
			// blockPage
			// 
			this.blockPage.AutoScroll = true;
			this.blockPage.Location = new System.Drawing.Point(4, 21);
			this.blockPage.Name = "blockPage";
			this.blockPage.Padding = new System.Windows.Forms.Padding(3);
			this.blockPage.Size = new System.Drawing.Size(250, 450);
			this.blockPage.TabIndex = 4;
			this.blockPage.Text = "ブロック";
			this.blockPage.UseVisualStyleBackColor = true;
			// 
			// BarcodeProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl1);
			this.Name = "BarcodeProperty";
			this.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
