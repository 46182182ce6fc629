/*
 * Shows a fixed-size settings dialog with one check box bound to
 * UserSettings.Current.PerRecordPrintMsgShow. The box is loaded from the setting when the form
 * loads and is written back only when OK is clicked. Cancel, Escape or closing the window leaves
 * the setting untouched. The initialise button resets only the check box after confirmation, so
 * the reset takes effect only if OK follows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// EnvironmentDialog の概要の説明です。
	/// </summary>
	public class EnvironmentDialog : System.Windows.Forms.Form
	{
		#region 固定値
		//グリッドの番号
		private const int gridIndex = 2;
		#endregion

		#region コンポーネント
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Panel panel3;
		public System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.GroupBox ExPrinｔSettingGroupBox;
		private System.Windows.Forms.Button initializeButton;
		private System.Windows.Forms.CheckBox perRecordPrintMsgCheckBox;
		#endregion

		#region Dispose
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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
		#endregion

		#region Windows フォーム デザイナによって生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.ExPrinｔSettingGroupBox = new System.Windows.Forms.GroupBox();
			this.perRecordPrintMsgCheckBox = new System.Windows.Forms.CheckBox();
			this.initializeButton = new System.Windows.Forms.Button();
			this.ExPrinｔSettingGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(243, 76);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 21);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(324, 76);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 21);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Location = new System.Drawing.Point(9, 72);
			this.panel3.Margin = new System.Windows.Forms.Padding(0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(395, 1);
			this.panel3.TabIndex = 52;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(157, 157, 161);
			this.panel4.Location = new System.Drawing.Point(9, 71);
			this.panel4.Margin = new System.Windows.Forms.Padding(0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(395, 1);
			this.panel4.TabIndex = 51;
			// 
			// ExPrinｔSettingGroupBox
			// 
			this.ExPrinｔSettingGroupBox.AutoSize = true;
			this.ExPrinｔSettingGroupBox.Controls.Add(this.perRecordPrintMsgCheckBox);
			this.ExPrinｔSettingGroupBox.Location = new System.Drawing.Point(9, 12);
			this.ExPrinｔSettingGroupBox.Name = "ExPrinｔSettingGroupBox";
			this.ExPrinｔSettingGroupBox.Size = new System.Drawing.Size(386, 56);
			this.ExPrinｔSettingGroupBox.TabIndex = 15;
			this.ExPrinｔSettingGroupBox.TabStop = false;
			this.ExPrinｔSettingGroupBox.Text = "確認メッセージの表示設定";
			// 
			// perRecordPrintMsgCheckBox
			// 
			this.perRecordPrintMsgCheckBox.AutoSize = true;
			this.perRecordPrintMsgCheckBox.Location = new System.Drawing.Point(24, 22);
			this.perRecordPrintMsgCheckBox.Name = "perRecordPrintMsgCheckBox";
			this.perRecordPrintMsgCheckBox.Size = new System.Drawing.Size(335, 16);
			this.perRecordPrintMsgCheckBox.TabIndex = 18;
			this.perRecordPrintMsgCheckBox.Text = "レコードごとに印刷項目設定時の確認メッセージを表示しない。(&R)";
			this.perRecordPrintMsgCheckBox.UseVisualStyleBackColor = true;
			// 
			// initializeButton
			// 
			this.initializeButton.Location = new System.Drawing.Point(9, 76);
			this.initializeButton.Name = "initializeButton";
			this.initializeButton.Size = new System.Drawing.Size(75, 21);
			this.initializeButton.TabIndex = 18;
			this.initializeButton.Text = "初期化(&N)";
			this.initializeButton.UseVisualStyleBackColor = true;
			this.initializeButton.Click += new System.EventHandler(this.initializeButton_Click);
			// 
			// EnvironmentDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(411, 104);
			this.Controls.Add(this.initializeButton);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.ExPrinｔSettingGroupBox);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnvironmentDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "環境設定";
			this.Load += new System.EventHandler(this.EnvironmentDialog_Load);
			this.ExPrinｔSettingGroupBox.ResumeLayout(false);
			this.ExPrinｔSettingGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// EnvironmentDialog コンストラクタ
		/// </summary>
		public EnvironmentDialog()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			UtilityResource.SetIcon(this);
		}
		#endregion

		#region イベントハンドラ
		private void EnvironmentDialog_Load(object sender, System.EventArgs e)
		{
			#region 確認メッセージ表示設定
			// The checked state is copied straight from the setting, with no inversion.
			this.perRecordPrintMsgCheckBox.Checked = UserSettings.Current.PerRecordPrintMsgShow;
			#endregion
		}

		/// <summary>
		/// OKボタンクリック時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			#region 確認メッセージ表示設定
			// buttonOK has DialogResult.OK, so the form closes after this handler returns; Enter
			// also reaches here through AcceptButton.
			UserSettings.Current.PerRecordPrintMsgShow = this.perRecordPrintMsgCheckBox.Checked;
			#endregion
		}

		/// <summary>
		/// 初期化（Ｆ５）ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void initializeButton_Click(object sender, System.EventArgs e)
		{
			// Declining the confirmation leaves the check box unchanged; accepting changes only
			// the control, not UserSettings.
			if (MessageBox.Show("環境設定を初期化します。続行してよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				SetDefault();
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 初期値設定
		/// </summary>
		private void SetDefault()
		{
			//確認メッセージの表示
			this.perRecordPrintMsgCheckBox.Checked = false;
		}
		#endregion
	}
}
