/*
 * Hosts one LimitUserPanel on the only tab page of a docked tab control, passing the constructor's
 * delegate straight to that panel. InitializeComponent must run first, because the tab control and
 * page configured afterward are created there.
 */
using EvvoDex.Core.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// LimitUserProperty の概要の説明です。
	/// </summary>
	public class LimitUserProperty : UserControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
        private LimitUserPanel _limitUserPanel;

		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage limitUserPage;
	
        public LimitUserProperty(MainForm.DelegatePermitColumnEdit dgDgPermitColumnEdit)
		{
			InitializeComponent();

            limitUserPage.BackColor = PropertyManager.PageBackColor;
			_limitUserPanel = new LimitUserPanel(dgDgPermitColumnEdit);
            limitUserPage.Controls.Add(_limitUserPanel);
            // Docking to fill with a transparent back color lets the panel take the page's full
            // size and show the page back color set just above.
            _limitUserPanel.Dock	  = DockStyle.Fill;
            _limitUserPanel.BackColor = System.Drawing.Color.Transparent;
            tabControl1.SizeMode = TabSizeMode.FillToRight;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.limitUserPage = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.limitUserPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(258, 476);
            this.tabControl1.TabIndex = 0;
            // 
            // limitUserPage
            // 
            this.limitUserPage.AutoScroll = true;
            this.limitUserPage.Location = new System.Drawing.Point(4, 21);
            this.limitUserPage.Margin = new System.Windows.Forms.Padding(0);
            this.limitUserPage.Name = "limitUserPage";
            this.limitUserPage.Padding = new System.Windows.Forms.Padding(3);
            this.limitUserPage.Size = new System.Drawing.Size(250, 451);
            this.limitUserPage.TabIndex = 0;
            this.limitUserPage.Text = "ユーザーモード";
            // 
            // LimitUserProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "LimitUserProperty";
            this.Size = new System.Drawing.Size(258, 476);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
