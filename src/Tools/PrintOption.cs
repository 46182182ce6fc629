/*
 * Holds print options as plain get/set properties, with no checks and no logic. A new instance
 * starts with OverlayType.Mask and with ContinueFrame and ContinueNext true; every other option
 * starts at its type's default, so booleans are false and enums hold their zero value.
 */
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Tools
{
    /// <summary>
    /// 印刷オプションの設定情報クラス
    /// </summary>
    public class PrintOption
    {
        /// <summary>
        /// 印刷方向プロパティ
        /// </summary>
        private PrintMode _printMode;
        /// <summary>
        /// Holds default(PrintMode) until it is set.
        /// </summary>
        public PrintMode PrintMode
        {
            get { return _printMode; }
            set { _printMode = value; }
        }

        /// <summary>
        /// 他アイテムより前面表示プロパティ
        /// </summary>
        private OverlayMode _overlayMode;
        /// <summary>
        /// Holds default(OverlayMode) until it is set.
        /// </summary>
        public OverlayMode OverlayMode
        {
            get { return _overlayMode; }
            set { _overlayMode = value; }
        }

        /// <summary>
        /// 前面配置方法プロパティ
        /// </summary>
        private OverlayType _overlayType = OverlayType.Mask;
        /// <summary>
        /// Starts as OverlayType.Mask rather than the enum default.
        /// </summary>
        public OverlayType OverlayType
        {
            get { return _overlayType; }
            set { _overlayType = value; }
        }

        /// <summary>
        /// 次ページにフレームを継続プロパティ
        /// </summary>
        private bool _continueFrame = true;
        /// <summary>
        /// Starts true, unlike the other continuation flags except ContinueNext.
        /// </summary>
        public bool ContinueFrame
        {
            get { return _continueFrame; }
            set { _continueFrame = value; }
        }

        /// <summary>
        /// 連続番号継続プロパティ
        /// </summary>
        private bool _continueFrameChecked;
        /// <summary>
        /// Stored separately from ContinueFrame; neither property changes the other.
        /// </summary>
        public bool ContinueFrameChecked
        {
            get { return _continueFrameChecked; }
            set { _continueFrameChecked = value; }
        }

        /// <summary>
        /// グループ化継続プロパティ
        /// </summary>
        private bool _continueNumbering;
        /// <summary>
        /// Starts false.
        /// </summary>
        public bool ContinueNumbering
        {
            get { return _continueNumbering; }
            set { _continueNumbering = value; }
        }

        /// <summary>
        /// 個票継続プロパティ
        /// </summary>
        private bool _continueCount;
        /// <summary>
        /// Starts false.
        /// </summary>
        public bool ContinueCount
        {
            get { return _continueCount; }
            set { _continueCount = value; }
        }

        /// <summary>
        /// N-Upの継続プロパティ
        /// </summary>
        private bool _continueNext = true;
        /// <summary>
        /// Starts true, like ContinueFrame.
        /// </summary>
        public bool ContinueNext
        {
            get { return _continueNext; }
            set { _continueNext = value; }
        }

        /// <summary>
        /// エッジレス印刷設定
        /// </summary>
        private EDGELESS _edgeless;
        /// <summary>
        /// Holds default(EDGELESS) until it is set.
        /// </summary>
        public EDGELESS Edgeless
        {
            get { return _edgeless; }
            set { _edgeless = value; }
        }
    }
}
