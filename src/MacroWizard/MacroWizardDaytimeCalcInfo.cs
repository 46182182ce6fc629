/*
 * Declares the choices and the shared state for the date-time calculation macro wizard.
 * DESIGNATED_METHOD is used twice: once for where the base date-time comes from (a data column or
 * typed-in date and time strings), and once for where each change amount comes from. The info
 * class is a plain public-field holder for the macro kind, the macro text and its selection, the
 * list of calculation entries, and the output-format switches. Both source kinds default to
 * DIRECT_INPUT, MacroText starts empty and the two lists start empty. ColmunNames, the input
 * strings and OutputFormat start null until they are assigned.
 */
using System;
using System.Collections.Generic;

namespace EvvoDex.Template.MacroWizard
{
    /// <summary>
    /// 日時の指定方法
    /// </summary>
    public enum DESIGNATED_METHOD
    {
        /// <summary>差込データの項目</summary>
        DB_INPUT,
        /// <summary>直接入力</summary>
        DIRECT_INPUT
    }

    /// <summary>
    /// 日時計算マクロの種類
    /// </summary>
    public enum DAYTIME_CALC_KIND
    {
        /// <summary>日時計算</summary>
        DAYTIME,
        /// <summary>日付計算</summary>
        DAY,
        /// <summary>時間計算</summary>
        TIME
    }

    /// <summary>
    /// 日時の単位
    /// </summary>
    public enum DAY_AND_TIME
    {
        /// <summary>
        /// The members run from the largest unit to the smallest, so their underlying values 0 to 5
        /// follow that order.
        /// </summary>
        YEAR,
        MONTH,
        DAY,
        HOUR,
        MINUTE,
        SECOND
    }

    /// <summary>
    /// マクロウィザード用 日時計算情報
    /// </summary>
    public class MacroWizardDaytimeCalcInfo
    {
        /// <summary>日時計算マクロの種類</summary>
        public DAYTIME_CALC_KIND DaytimeCalcType;
        /// <summary>マクロ文字列</summary>
        public string MacroText = string.Empty;
        /// <summary>マクロ文字列の選択開始位置</summary>
        public int MacroTextSelStartIndex;
        /// <summary>マクロ文字列の選択文字数</summary>
        public int MacroTextSelLength;
        /// <summary>差込データの項目名リスト</summary>
        public string[] ColmunNames;

        /// <summary>基となる日時の指定方法</summary>
        public DESIGNATED_METHOD BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
        /// <summary>基となる日時の項目名</summary>
        public string InputDbField;
        /// <summary>基となる日時（日付の直接入力）</summary>
        public string InputDirectDay;
        /// <summary>基となる日時（時刻の直接入力）</summary>
        public string InputDirectTime;

        /// <summary>計算式一覧（"直接 +5 日"、"ＤＢ  項目名 日" の形式）</summary>
        public List<string> DaytimeCalcList = new List<string>();
        /// <summary>変動値の指定方法</summary>
        public DESIGNATED_METHOD DaytimeFluctuationInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
        /// <summary>変動値の項目名リスト</summary>
        public List<string> DbFluctuationField = new List<string>();

        /// <summary>出力書式</summary>
        public string OutputFormat;
        /// <summary>出力書式を使うかどうか</summary>
        public bool OutputFormatFlag;
        /// <summary>和暦表示</summary>
        public bool JapaneseCalendarDisplay;
        /// <summary>漢字表示</summary>
        public bool KanjiDisplay;
        /// <summary>０埋め表示</summary>
        public bool ZeroAddDisplay;
        /// <summary>２４時間表記</summary>
        public bool TimeNotationDisplay;
    }
}
