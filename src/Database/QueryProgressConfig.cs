using EvvoDex.Template.Common;
using EvvoDex.Template;

namespace EvvoDex.Template.Database
{
	public class QueryProgressConfig : ProgressConfig
	{
		/// <summary>
		/// 表示メッセージ出力タイプ
		/// </summary>
		public enum MsgList
		{
			Default = 0,
			Cancel,
		}

		/// <summary>
		/// 表示タイプ設定
		/// </summary>
		protected override void SetType()
		{
			// キャンセルなし
			type = ProgressViewType.WithoutCancel;
		}

		/// <summary>
		///  表示メッセージ
		/// </summary>
		protected override void SetMessages()
		{
			// These are kept in MsgList order: Default (0) is the first entry and Cancel (1) is
			// the second.
			base.messageList.Add("抽出を実行しています。");
			base.messageList.Add("抽出をキャンセルしています。");
		}

		/// <summary>
		/// タイトル表示
		/// </summary>
		protected override void SetTitle()
		{
			title = "抽出中";
		}

		/// <summary>
		/// サイズ
		/// </summary>
		protected override void SetSize()
		{
			width = 316;
			height = 111;
		}
	}
}
