/*
 * A property editor for CFT barcode parts, laid out as three tabs that each host one docked panel.
 * Assigning Parts accepts only CFTBarcodeBase instances and then passes that part, with
 * DeskBounds, to the settings and block panels. The common tab is filled separately through
 * InitializeCommon, from a data frame and column names. Set DeskBounds before Parts, because it is
 * only read while the assigned part is being pushed into the panels.
 */
using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.CFTBarcode;

namespace EvvoDex.Template
{
	public class BarcodePropertyCFT : UserControl
	{
		private CFTBarcodeBase _parts = null;
		/// <summary>
		/// A part that is not a CFTBarcodeBase is ignored, and the previous part and panel contents
		/// stay as they were. Assigning null throws ArgumentNullException from IsSupportedParts.
		/// </summary>
		public PartsBase Parts
		{
			get { return _parts; }
			set
			{
				if (IsSupportedParts(value))
				{
					_parts = value as CFTBarcodeBase;
					this.InitializeProperty();
				}
            }
		}

        /// <summary>
        /// Only InitializeProperty reads this value. Changing it afterwards does not reach the
        /// block panel until Parts is assigned again or InitializeProperty is called.
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);

		private BarcodeCommonPanelCFT _commonPanel = null;
		private BarcodeSettingsPanelCFT _settingsPanel = null;
		private BlockPanel _blockPanel = null;

		private System.ComponentModel.IContainer components = null;
		private TabControl tabControl1;
		private TabPage settingsPage;
		private TabPage blockPage;
		private TabPage commonPage;

		/// <summary>
		/// Returns true for CFTBarcodeBase and its subclasses. Null throws instead of returning
		/// false.
		/// </summary>
		public bool IsSupportedParts(PartsBase parts)
		{
			if (parts == null)
			{
				throw new ArgumentNullException();
			}
			return parts is CFTBarcodeBase;
		}

		public BarcodePropertyCFT()
		{
			InitializeComponent();

			_commonPanel = new BarcodeCommonPanelCFT();
			_commonPanel.Dock = DockStyle.Fill;
			_commonPanel.BackColor = System.Drawing.Color.Transparent;
			this.commonPage.Controls.Add(_commonPanel);

			_settingsPanel = new BarcodeSettingsPanelCFT(false);
			_settingsPanel.Dock = DockStyle.Fill;
			_settingsPanel.BackColor = System.Drawing.Color.Transparent;
			this.settingsPage.Controls.Add(_settingsPanel);

			_blockPanel = new BlockPanel();
			_blockPanel.Dock = DockStyle.Fill;
			_blockPanel.BackColor = System.Drawing.Color.Transparent;
			this.blockPage.Controls.Add(_blockPanel);
		}

		/// <summary>
		/// Does nothing until a supported part has been assigned. The common panel is left alone
		/// here and is filled only by InitializeCommon.
		/// </summary>
		public void InitializeProperty()
		{
			if (_parts == null)
			{
				return;
			}

			_settingsPanel.Initialize(_parts);
			_blockPanel.Initialize(_parts, this.DeskBounds);
		}

		internal void TargetGroupEnable(bool state)
		{
			_blockPanel.TagretGroupEnable(state);
		}

		/// <summary>
		/// 種類ページ (データ種類、コード種類、入力データ) を、部品を内部要素に持つ枠で初期化します。
		/// </summary>
		public void InitializeCommon(EvvoDex.Core.Parts.Frames.DataFrame frame, string[] columnNames)
		{
			// The one-line data is assigned before Initialize, so the panel already holds it when
			// it initializes from the frame.
			_commonPanel.OneLineData = EvvoDex.Template.Common.AppShareCommand.GetOneLineData();
			_commonPanel.Initialize(frame, columnNames);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
            this.commonPage.BackColor = System.Drawing.Color.Transparent;
            this.commonPage.Location = new System.Drawing.Point(4, 21);
            this.commonPage.Margin = new System.Windows.Forms.Padding(0);
            this.commonPage.Name = "commonPage";
            this.commonPage.Padding = new System.Windows.Forms.Padding(3);
            this.commonPage.Size = new System.Drawing.Size(250, 450);
            this.commonPage.TabIndex = 5;
            this.commonPage.Text = "種類";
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
            this.settingsPage.TabIndex = 3;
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
            // BarcodePropertyCFT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "BarcodePropertyCFT";
            this.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


		#endregion
	}
}
