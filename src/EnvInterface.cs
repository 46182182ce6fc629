namespace EvvoDex.Template.Option
{
    /// <summary>
    /// 環境設定ダイアログの各設定ページが実装するインターフェース
    /// </summary>
    public interface EnvInterface
    {
        /// <summary>
        /// 初期値に戻す
        /// </summary>
        void Initialize();

        /// <summary>
        /// 設定値を画面に反映
        /// </summary>
        void SetUI();
    }
}
