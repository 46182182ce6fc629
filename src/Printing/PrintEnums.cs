using System;

namespace EvvoDex.Template
{
    /// <summary>
    /// プレビューの呼び出し元
    /// </summary>
    public enum PreviewFrom
    {
        /// <summary>
        /// デザイン画面（メニュー・ツールバー）から
        /// </summary>
        DesignPreview,
        /// <summary>
        /// 印刷ダイアログから
        /// </summary>
        PrintDlg,
        /// <summary>
        /// ジョブから（ジョブの現在のプレビュー位置を表示する）
        /// </summary>
        Job
    }

    /// <summary>
    /// プレビューのページ範囲表示（"開始 - 終了"）のどちらの数値か
    /// </summary>
    public enum NumberFrom
    {
        /// <summary>
        /// 開始
        /// </summary>
        First,
        /// <summary>
        /// 終了
        /// </summary>
        End
    }

    /// <summary>
    /// プレビュー終了時の挙動
    /// </summary>
    public enum PreviewEnd
    {
        /// <summary>
        /// 終了
        /// </summary>
        End,
        /// <summary>
        /// 印刷ダイアログを開いて印刷
        /// </summary>
        OpenPrint,
        /// <summary>
        /// 次のレコードでプレビューを続ける
        /// </summary>
        Continue
    }

    /// <summary>
    /// 印刷の種類
    /// </summary>
    public enum PrintType
    {
        /// <summary>
        /// 印刷
        /// </summary>
        Print,
        /// <summary>
        /// プレビュー
        /// </summary>
        Preview
    }

    /// <summary>
    /// 描画・印刷のモード
    /// </summary>
    public enum PrintMode
    {
        /// <summary>
        /// 画面表示
        /// </summary>
        Default,
        /// <summary>
        /// 通常印刷
        /// </summary>
        Normal,
        /// <summary>
        /// プレビュー
        /// </summary>
        Preview,
        /// <summary>
        /// オーバーレイ印刷
        /// </summary>
        Overlay,
        /// <summary>
        /// フォーム印刷
        /// </summary>
        Form
    }

    /// <summary>
    /// オーバーレイ印刷で出力するオブジェクト
    /// </summary>
    public enum OverlayMode
    {
        /// <summary>
        /// 可変オブジェクトのみ
        /// </summary>
        OnlyVariableObjects,
        /// <summary>
        /// 固定オブジェクトのみ
        /// </summary>
        OnlyFixedObjects
    }

    /// <summary>
    /// オーバーレイの重ね方
    /// </summary>
    public enum OverlayType
    {
        /// <summary>
        /// マスク
        /// </summary>
        Mask
    }

    /// <summary>
    /// 印刷・プレビューの用紙形態（フラグ）
    /// </summary>
    [Flags]
    public enum AppMode
    {
        /// <summary>
        /// 単票用紙
        /// </summary>
        NomalPaper = 0,
        /// <summary>
        /// 多面付け用紙
        /// </summary>
        MultiPaper = 1,
        /// <summary>
        /// 権限で印刷レコードが限定されている
        /// </summary>
        AuthorityLimit = 2
    }

    /// <summary>
    /// カードの印刷面
    /// </summary>
    public enum CARD_FORM_SELECT
    {
        /// <summary>
        /// おもて
        /// </summary>
        SURFACE = 0,
        /// <summary>
        /// うら
        /// </summary>
        BACK = 1,
        /// <summary>
        /// 両面
        /// </summary>
        DUPLEX = 2
    }

    /// <summary>
    /// ラベルの印刷フォーム指定
    /// </summary>
    public enum LABEL_FORM_SELECT
    {
        /// <summary>
        /// 現在のフォーム
        /// </summary>
        CURRENT
    }

    /// <summary>
    /// ページに含まれるカットの種類
    /// </summary>
    public enum CUT_TYPE
    {
        NONE,
        FORM_CUT,
        RECORD_UNIT_CUT,
        RECORD_INNER_CUT,
        RECORD_UNIT_INNER_CUT,
        FORM_RECORD_UNIT_CUT,
        FORM_RECORD_INNER_CUT
    }

    /// <summary>
    /// カット位置（CustomSettingInfo.BCutPositionList の添字）
    /// </summary>
    public enum CUT_MODE
    {
        /// <summary>
        /// ジョブ開始時カット
        /// </summary>
        CUT_BETJOB = 0,
        /// <summary>
        /// ジョブ終了時カット
        /// </summary>
        CUT_AFTERJOB = 1,
        /// <summary>
        /// レコード単位カット
        /// </summary>
        CUT_INJOB_RECORD = 2,
        /// <summary>
        /// ドライバー設定のカット
        /// </summary>
        CUT_INJOB_DRV = 3,
        /// <summary>
        /// 直接指定のカット
        /// </summary>
        CUT_INJOB_DIRECT = 4,
        /// <summary>
        /// グループ単位カット
        /// </summary>
        CUT_INJOB_GROUP_PRINT = 5,
        /// <summary>
        /// グループ内カット
        /// </summary>
        CUT_INJOB_CUTINGROUP = 6,
        /// <summary>
        /// レコード内カット
        /// </summary>
        CUT_INJOB_CUTINRECORD = 7
    }
}

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// プリンターの排紙順
    /// </summary>
    public enum PageOrder
    {
        /// <summary>
        /// 取得失敗
        /// </summary>
        Error = -1
    }
}

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 裏面プレビューの項目情報
    /// </summary>
    public class StrBackPreview
    {
    }
}
