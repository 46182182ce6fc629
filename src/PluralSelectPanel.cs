/*
 * Panel with no behavior beyond its designer setup: a single label saying properties cannot be
 * edited while several items are selected, with GrowAndShrink auto-sizing fitting the panel to
 * that label.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// PluralSelectPanel の概要の説明です。
	/// </summary>
	public class PluralSelectPanel : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;

		public PluralSelectPanel()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// コンポーネント デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(212, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "複数選択時はプロパティを編集できません。";
            // 
            // PluralSelectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.label1);
            this.Name = "PluralSelectPanel";
            this.Size = new System.Drawing.Size(230, 37);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
