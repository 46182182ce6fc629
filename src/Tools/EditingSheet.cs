/*
 * A sheet-editing tool turns mouse and key input into label selection changes through its
 * ToolManager. A left-button press is handled only while _toolAction is None, and nothing in this
 * class changes that value. MouseMove and MouseUp do nothing, and KeyDown and KeyUp only defer to
 * ToolBase. The Up and Down arrows move the selection except when Program.pType is
 * PRODUCT_TYPE.LABEL_CREATE_LITE.
 */
using System;
using System.Windows.Forms;

using EvvoDex.Core.Drawing;

namespace EvvoDex.Template.Tools
{
    /// <summary>
    /// ユーザーの図表編集操作を取り扱います
    /// </summary>
    public class EditingSheet : ToolBase
    {
        /// <summary>
        /// 現在行っているツールの動作を示します
        /// </summary>
        protected enum ToolAction
        {
            /// <summary>
            /// 動作なし
            /// </summary>
            None,
            /// <summary>
            /// 図表を移動
            /// </summary>
            Move,
        }

        /// <summary>
        /// 行われている現在のツールの動作
        /// </summary>
        protected ToolAction _toolAction = ToolAction.None;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="manager">ツール マネージャ</param>
        public EditingSheet(ToolManager manager)
            : base(manager)
        {
        }


        /// <summary>
        /// MouseDown イベントの発生時に行う操作です
        /// </summary>
        /// <param name="sender">イベントの発生原因</param>
        /// <param name="e">発生したイベントに関するデータ</param>
        public override void MouseDown(object sender, MousePointFEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                // 左ボタンだけを対象とします
                return;
            }

            // Any action other than None throws NotSupportedException.
            switch (_toolAction)
            {
                case ToolAction.None:
                    // The second argument is true for any click count other than 1, for example 2
                    // on a double-click.
                    Manager.ChangeLabelSelection(e.Location, e.Clicks != 1);
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// MouseMove イベントの発生時に行う操作です
        /// </summary>
        /// <param name="sender">イベントの発生原因</param>
        /// <param name="e">発生したイベントに関するデータ</param>
        public override void MouseMove(object sender, MousePointFEventArgs e)
        {
        }

        /// <summary>
        /// MouseUp イベントの発生時に行う操作です
        /// </summary>
        /// <param name="sender">イベントの発生原因</param>
        /// <param name="e">発生したイベントに関するデータ</param>
        public override void MouseUp(object sender, MousePointFEventArgs e)
        {
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            base.KeyDown(sender, e);
        }

        public override void KeyUp(object sender, KeyEventArgs e)
        {
            base.KeyUp(sender, e);
        }


        public override void PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The base handling runs before the arrow-key selection change.
            base.PreviewKeyDown(sender, e);

            //Lite版対応・・・上下キーで表現が変わるのを阻止する
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    // Down selects the next label (true), and Up selects the previous one (false).
                    bool next = e.KeyCode == Keys.Down;
                    Manager.ChangeLabelSelection(next);
                }
            }
        }

    }
}
