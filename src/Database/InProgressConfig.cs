using EvvoDex.Template.Common;
using System.Windows.Forms;

namespace EvvoDex.Template.Database
{
  /// <summary>
  /// 進捗ダイアログに表示するメッセージ設定クラス
  /// </summary>
  ///
  public class InProgressConfig : ProgressConfig
  {
    /// <summary>
    /// メッセージ列挙型
    /// </summary>
    public enum MsgList
    {
      /// <summary>
      /// 処理中
      /// </summary>
      Default = 0
    }

    /// <summary>
    /// メッセージ設定
    /// </summary>
    protected override void SetMessages()
    {
      this.messageList.Add("処理中です。");
    }

    /// <summary>
    /// タイトル設定
    /// </summary>
    protected override void SetTitle()
    {
      this.title = "処理中";
    }

    /// <summary>
    /// タイプ設定
    /// </summary>
    protected override void SetType()
    {
      // The processing dialog offers no cancel button, so the operation must run to completion.
      this.type = ProgressViewType.WithoutCancel;
    }

    /// <summary>
    /// サイズ設定
    /// </summary>
    protected override void SetSize()
    {
      //メッセージが2行
      this.width = 316;
      // The dialog is sized for a two-line message area even though only one message is
      // registered.
      this.height = 111;
    }
  }
}
