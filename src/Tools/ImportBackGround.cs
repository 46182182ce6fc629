#region using

using System;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Library.Controls;

#endregion

namespace EvvoDex.Template.Tools
{
	/// <summary>
    /// 背景をインポートするツールのクラス
	/// </summary>
    public class ImportBackGround : ImportParts
	{
		#region コンストラクタ

        /// <summary>
        /// インスタンスを初期化します.
        /// </summary>
        /// <param name="manager"></param>
        public ImportBackGround(ToolManager manager)
            : base(manager)
        {
        }

		#endregion

		#region パブリックメソッド

		/// <summary>
		/// ツールを初期化
		/// </summary>
		/// <param name="cursor"></param>
		/// <param name="param"></param>
		/// <param name="importType"></param>
		/// <param name="partsType"></param>
		/// <param name="toolEvent"></param>
        public override void InitializeTool(Cursor cursor, object param, Type importType, Type partsType, ToolEvent toolEvent)
        {
            base.InitializeTool(cursor, param, importType, partsType, toolEvent);
        }

		/// <summary>
		/// マウスがクリックされたときのイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			// Any mouse button press cancels the import.
			Cancel();
		}

		/// <summary>
		/// キーが押された場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void KeyDown(object sender,  KeyEventArgs e)
		{
			// The base key handling runs first; Escape then cancels.
			base.KeyDown(sender, e);

			if (e.KeyCode == Keys.Escape) Cancel();
		}

		/// <summary>
		/// キャンセル
		/// </summary>
		public override void Cancel()
		{
			// The tool parts are cleared to null before the tool is reset and ended.
			this.Manager.UpdateToolParts(this, null);
			
			this.ResetTool();
		}

		/// <summary>
		/// ツールをリセットする
		/// </summary>
		public override void ResetTool()
		{
			// Runs the base reset first, then the manager ends this tool and deselects parts.
			// Cancel reaches here after clearing the tool parts.
			base.ResetTool();

			this.Manager.EndTool(this);
			this.Manager.DeSelectParts();
		}

		#endregion
	}
}
