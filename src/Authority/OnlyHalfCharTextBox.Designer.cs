using System;
using System.Text;
using System.Windows.Forms;

namespace EvvoDex.Template.Authority
{
	public class OnlyHalfCharTextBox : UserControl
	{
		#region メンバ変数

		private int index = 0;

		#endregion

		#region コンストラクタ

		public OnlyHalfCharTextBox()
		{
			InitializeComponent();
		}

		#endregion

		#region プロパティ

		public override string Text
		{
			get
			{
				return inputTextBox.Text;
			}
			set
			{
				inputTextBox.Text = value;
			}
		}
		#endregion

		#region イベント

		/// <summary>
		/// テキストボックスの文字変更時発生イベント
		/// </summary>
		/// <remarks>半角文字以外が入力されているかを判定する</remarks>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void inputTextBox_TextChanged(object sender, EventArgs e)
		{
			System.Text.Encoding encoding = null;
			try
			{
				 encoding = System.Text.Encoding.GetEncoding("Shift_JIS");
			}
			catch
			{
				return;
			}

			if (inputTextBox.Text.Length == 0) return;

			int i = encoding.GetByteCount(this.inputTextBox.Text);

			index = inputTextBox.SelectionStart;

			//全角文字が取り込まれていたら
			if (i != inputTextBox.Text.Length)
			{
				inputTextBox.TextChanged -= new EventHandler(inputTextBox_TextChanged);

				inputTextBox.Text = strTemp;

				try
				{
					inputTextBox.SelectionStart = index - 1;
				}
				catch
				{
					inputTextBox.SelectionStart = 0;
				}

				inputTextBox.TextChanged += new EventHandler(inputTextBox_TextChanged);
			}
			else
			{
				strTemp = this.inputTextBox.Text;
			}
		}


		/// <summary>
		/// TextBoxにfocusが移ったとき、TextBoxの内容を表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void inputTextBox_Enter(object sender, EventArgs e)
		{
			inputTextBox.SelectAll();
		}

		#endregion

		#region フィールド

		private string strTemp = string.Empty;

		#endregion

		#region デザイナ

		private System.ComponentModel.IContainer components = null;

		private TextBox inputTextBox;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.inputTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// inputTextBox
			// 
			this.inputTextBox.Location = new System.Drawing.Point(0, 0);
			this.inputTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.inputTextBox.Name = "inputTextBox";
			this.inputTextBox.Size = new System.Drawing.Size(237, 19);
			this.inputTextBox.TabIndex = 0;
			this.inputTextBox.TextChanged += new System.EventHandler(this.inputTextBox_TextChanged);
			this.inputTextBox.Enter += new System.EventHandler(this.inputTextBox_Enter);
			// 
			// OnlyHalfCharTextBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.inputTextBox);
			this.Name = "OnlyHalfCharTextBox";
			this.Size = new System.Drawing.Size(237, 19);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
