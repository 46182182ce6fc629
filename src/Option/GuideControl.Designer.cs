namespace EvvoDex.Template.Option
{
	partial class GuideControl
	{
		private System.ComponentModel.IContainer components = null;
		public EvvoDex.Library.Controls.DashStyleComboBox guideStyle;
		public EvvoDex.Library.Controls.ColorButton guideColor;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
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
			System.Windows.Forms.Label label6;
			System.Windows.Forms.Label label5;
			guideStyle = new EvvoDex.Library.Controls.DashStyleComboBox();
			guideColor = new EvvoDex.Library.Controls.ColorButton();
			label6 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label6.Location = new System.Drawing.Point(9, 36);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(31, 12);
			label6.TabIndex = 16;
			label6.Text = "色(&L)";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label5.Location = new System.Drawing.Point(9, 9);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(56, 12);
			label5.TabIndex = 14;
			label5.Text = "スタイル(&T)";
			// 
			// guideStyle
			// 
			guideStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			guideStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			guideStyle.FormattingEnabled = true;
			guideStyle.Location = new System.Drawing.Point(78, 7);
			guideStyle.Name = "guideStyle";
			guideStyle.Size = new System.Drawing.Size(90, 20);
			guideStyle.TabIndex = 15;
			guideStyle.Value = EvvoDex.Core.Common.DashStyle.Solid;
			// 
			// guideColor
			// 
			guideColor.Color = System.Drawing.Color.Black;
			guideColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			guideColor.IsDisplayText = false;
			guideColor.Location = new System.Drawing.Point(78, 31);
			guideColor.Name = "guideColor";
			guideColor.Size = new System.Drawing.Size(75, 21);
			guideColor.TabIndex = 17;
			guideColor.Text = "guide";
			guideColor.UseVisualStyleBackColor = true;
			// 
			// GuideControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(label6);
			Controls.Add(label5);
			Controls.Add(guideStyle);
			Controls.Add(guideColor);
			Name = "GuideControl";
			Size = new System.Drawing.Size(393, 126);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

	}
}
