namespace EvvoDex.Template
{
	partial class PluralSelectProperty
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.fontPage = new System.Windows.Forms.TabPage();
			this.fontColor = new System.Windows.Forms.TabPage();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.fillpage = new System.Windows.Forms.TabPage();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.fontPage);
			this.tabControl1.Controls.Add(this.fontColor);
			this.tabControl1.Controls.Add(this.strokePage);
			this.tabControl1.Controls.Add(this.fillpage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(258, 476);
			this.tabControl1.TabIndex = 0;
			// 
			// fontPage
			// 
			this.fontPage.AutoScroll = true;
			this.fontPage.Location = new System.Drawing.Point(4, 21);
			this.fontPage.Name = "fontPage";
			this.fontPage.Padding = new System.Windows.Forms.Padding(3);
			this.fontPage.Size = new System.Drawing.Size(250, 451);
			this.fontPage.TabIndex = 0;
			this.fontPage.Text = "フォント";
			this.fontPage.UseVisualStyleBackColor = true;
			// 
			// fontColor
			// 
			this.fontColor.Location = new System.Drawing.Point(4, 21);
			this.fontColor.Name = "fontColor";
			this.fontColor.Padding = new System.Windows.Forms.Padding(3);
			this.fontColor.Size = new System.Drawing.Size(250, 451);
			this.fontColor.TabIndex = 1;
			this.fontColor.Text = "文字色";
			this.fontColor.UseVisualStyleBackColor = true;
			// 
			// strokePage
			// 
			this.strokePage.Location = new System.Drawing.Point(4, 21);
			this.strokePage.Name = "strokePage";
			this.strokePage.Padding = new System.Windows.Forms.Padding(3);
			this.strokePage.Size = new System.Drawing.Size(250, 451);
			this.strokePage.TabIndex = 2;
			this.strokePage.Text = "線";
			this.strokePage.UseVisualStyleBackColor = true;
			// 
			// fillpage
			// 
			this.fillpage.Location = new System.Drawing.Point(4, 21);
			this.fillpage.Name = "fillpage";
			this.fillpage.Padding = new System.Windows.Forms.Padding(3);
			this.fillpage.Size = new System.Drawing.Size(250, 451);
			this.fillpage.TabIndex = 3;
			this.fillpage.Text = "塗り潰し";
			this.fillpage.UseVisualStyleBackColor = true;
			// 
			// PluralSelectProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl1);
			this.Name = "PluralSelectProperty";
			this.Size = new System.Drawing.Size(258, 476);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage fontPage;
		private System.Windows.Forms.TabPage fontColor;
		private System.Windows.Forms.TabPage strokePage;
		private System.Windows.Forms.TabPage fillpage;
	}
}
