namespace EvvoDex.Template
{
	partial class MsgSetting
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.CheckBox perRecordPrintMsgCheckBox;
		public System.Windows.Forms.GroupBox ExPrinｔSettingGroupBox;
		public System.Windows.Forms.CheckBox copyNumInvalidCheckBox;
		public System.Windows.Forms.CheckBox exPrintSettingMessageCheckBox;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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
			ExPrinｔSettingGroupBox = new System.Windows.Forms.GroupBox();
			perRecordPrintMsgCheckBox = new System.Windows.Forms.CheckBox();
			copyNumInvalidCheckBox = new System.Windows.Forms.CheckBox();
			exPrintSettingMessageCheckBox = new System.Windows.Forms.CheckBox();
			ExPrinｔSettingGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// ExPrinｔSettingGroupBox
			// 
			ExPrinｔSettingGroupBox.Controls.Add(perRecordPrintMsgCheckBox);
			ExPrinｔSettingGroupBox.Controls.Add(copyNumInvalidCheckBox);
			ExPrinｔSettingGroupBox.Controls.Add(exPrintSettingMessageCheckBox);
			ExPrinｔSettingGroupBox.Location = new System.Drawing.Point(3, 3);
			ExPrinｔSettingGroupBox.Name = "ExPrinｔSettingGroupBox";
			ExPrinｔSettingGroupBox.Size = new System.Drawing.Size(386, 48);
			ExPrinｔSettingGroupBox.TabIndex = 18;
			ExPrinｔSettingGroupBox.TabStop = false;
			ExPrinｔSettingGroupBox.Text = "確認メッセージの表示設定";
			// 
			// perRecordPrintMsgCheckBox
			// 
			perRecordPrintMsgCheckBox.AutoSize = true;
			perRecordPrintMsgCheckBox.Location = new System.Drawing.Point(24, 22);
			perRecordPrintMsgCheckBox.Name = "perRecordPrintMsgCheckBox";
			perRecordPrintMsgCheckBox.Size = new System.Drawing.Size(335, 16);
			perRecordPrintMsgCheckBox.TabIndex = 18;
			perRecordPrintMsgCheckBox.Text = "レコードごとに印刷項目設定時の確認メッセージを表示しない。(&R)";
			perRecordPrintMsgCheckBox.UseVisualStyleBackColor = true;
			// 
			// copyNumInvalidCheckBox
			// 
			copyNumInvalidCheckBox.AutoSize = true;
			copyNumInvalidCheckBox.Location = new System.Drawing.Point(24, 67);
			copyNumInvalidCheckBox.Name = "copyNumInvalidCheckBox";
			copyNumInvalidCheckBox.Size = new System.Drawing.Size(346, 16);
			copyNumInvalidCheckBox.TabIndex = 17;
			copyNumInvalidCheckBox.Text = "データベース部数指定項目設定時の確認メッセージを表示しない(&U)";
			copyNumInvalidCheckBox.UseVisualStyleBackColor = true;
			copyNumInvalidCheckBox.Visible = false;
			// 
			// exPrintSettingMessageCheckBox
			// 
			exPrintSettingMessageCheckBox.AutoSize = true;
			exPrintSettingMessageCheckBox.Location = new System.Drawing.Point(24, 45);
			exPrintSettingMessageCheckBox.Name = "exPrintSettingMessageCheckBox";
			exPrintSettingMessageCheckBox.Size = new System.Drawing.Size(288, 16);
			exPrintSettingMessageCheckBox.TabIndex = 16;
			exPrintSettingMessageCheckBox.Text = "拡張印刷設定変更時の確認メッセージを表示しない(&P)";
			exPrintSettingMessageCheckBox.UseVisualStyleBackColor = true;
			exPrintSettingMessageCheckBox.Visible = false;
			// 
			// MsgSetting
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(ExPrinｔSettingGroupBox);
			Name = "MsgSetting";
			Size = new System.Drawing.Size(394, 58);
			ExPrinｔSettingGroupBox.ResumeLayout(false);
			ExPrinｔSettingGroupBox.PerformLayout();
			ResumeLayout(false);
		}
		#endregion
	}
}
