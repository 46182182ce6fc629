/*
 * Shows the confirmation-message settings as check boxes: SetUI copies three values from
 * UserSettings.Current into them, and Initialize restores defaults.
 */
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// 確認メッセージ表示設定
	/// </summary>
	public partial class MsgSetting : UserControl, EvvoDex.Template.Option.EnvInterface
	{
		public MsgSetting()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 初期値に戻す
		/// </summary>
		public void Initialize()
		{
			// This is the one box reset here; the other two are hidden in the designer and keep
			// their state.
			perRecordPrintMsgCheckBox.Checked = false;
		}

		/// <summary>
		/// 設定値を画面に反映
		/// </summary>
		public void SetUI()
		{
			exPrintSettingMessageCheckBox.Checked = UserSettings.Current.ShowExPrintMessageSetting;
			copyNumInvalidCheckBox.Checked = UserSettings.Current.ShowCopyNumInvalidMessageSetting;
			perRecordPrintMsgCheckBox.Checked = UserSettings.Current.PerRecordPrintMsgShow;
		}
	}
}
