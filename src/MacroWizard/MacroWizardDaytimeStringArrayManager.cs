/*
 * Supplies date and time string lists for a macro wizard, selected by DAYTIME_CALC_KIND.
 * GetDaytimeStringTable returns unit labels, and GetDaytimeStringFormatTable returns format
 * patterns, also branching on the calendar, zero-fill and kanji flags of a
 * MacroWizardDaytimeCalcInfo. Both methods return a new List copied from a private array, and both
 * return false with a null list for any kind other than DAYTIME, DAY and TIME.
 */
using System.Collections.Generic;

namespace EvvoDex.Template.MacroWizard
{
    internal class MacroWizardDaytimeStringArrayManager
    {
        /// <summary>
        /// 日時文字列表を取得する
        /// </summary>
        /// <param name="stringList">リストの取得に成功した場合は、日時文字列一覧へのリスト。</param>
        /// <returns>リストの取得に成功した場合は、true。そうでない場合は、false。</returns>
        public bool GetDaytimeStringTable(out List<string> stringList, DAYTIME_CALC_KIND macroKind)
        {
            // DAYTIME gives all six units from 年 to 秒, DAY gives the first three and TIME the last
            // three.
            switch (macroKind)
            {
                // 日時・日付・時刻
                case DAYTIME_CALC_KIND.DAYTIME:
                    // A fresh copy on each call keeps the array unchanged even if the caller adds
                    // or removes items.
                    stringList = new List<string>(DayTimeStringList);
                    break;
                case DAYTIME_CALC_KIND.DAY:
                    stringList = new List<string>(DayStringList);
                    break;
                case DAYTIME_CALC_KIND.TIME:
                    stringList = new List<string>(TimeStringList);
                    break;
                // Any other value, including an undefined enum cast, leaves stringList null, so
                // callers must check the return value first.
                default:
                    stringList = null;
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 日時のフォーマットに対応する文字列を取得する
        /// </summary>
        /// <param name="stringList">リストの取得に成功した場合は、日時文字列一覧へのリスト。</param>
        /// <returns>リストの取得に成功した場合は、true。そうでない場合は、false。</returns>
        public bool GetDaytimeStringFormatTable(
            out List<string> stringList,
            MacroWizardDaytimeCalcInfo info)
        {
            // The flags are tested in a fixed order and the first match wins.
            // JapaneseCalendarDisplay takes precedence, and when it is set KanjiDisplay is
            // ignored. Otherwise, zero-fill and kanji choose one of four lists. For example,
            // Japanese false, zero-fill true and kanji false reaches the fifth branch and returns
            // DayTimeStringZeroAddFormatList.
            switch (info.DaytimeCalcType)
            {
                // 日時・日付・時刻
                case DAYTIME_CALC_KIND.DAYTIME:
                    // 和暦表示、ゼロ補填表示の組合せで分ける
                    if (info.JapaneseCalendarDisplay && info.ZeroAddDisplay)
                    { stringList = new List<string>(DayTimeStringJapaneseHistryZeroAddFormatList); }
                    else if (info.JapaneseCalendarDisplay && !info.ZeroAddDisplay)
                    { stringList = new List<string>(DayTimeStringJapaneseHistryFormatList); }
                    else if (info.ZeroAddDisplay && info.KanjiDisplay)
                    { stringList = new List<string>(DayTimeStringKanjiZeroAddFormatList); }
                    else if (!info.ZeroAddDisplay && info.KanjiDisplay)
                    { stringList = new List<string>(DayTimeStringKanjiFormatList); }
                    else if (info.ZeroAddDisplay && !info.KanjiDisplay)
                    { stringList = new List<string>(DayTimeStringZeroAddFormatList); }
                    else
                    { stringList = new List<string>(DayTimeStringFormatList); }
                    break;
                // Uses the same precedence as the DAYTIME branch, choosing among the date-only
                // arrays.
                case DAYTIME_CALC_KIND.DAY:
                    // 和暦表示、ゼロ補填表示の組合せで分ける
                    if (info.JapaneseCalendarDisplay && info.ZeroAddDisplay)
                    { stringList = new List<string>(DayStringJapaneseHistryZeroAddFormatList); }
                    else if (info.JapaneseCalendarDisplay && !info.ZeroAddDisplay)
                    { stringList = new List<string>(DayStringJapaneseHistryFormatList); }
                    else if (info.ZeroAddDisplay && info.KanjiDisplay)
                    { stringList = new List<string>(DayStringKanjiZeroAddFormatList); }
                    else if (!info.ZeroAddDisplay && info.KanjiDisplay)
                    { stringList = new List<string>(DayStringKanjiFormatList); }
                    else if (info.ZeroAddDisplay && !info.KanjiDisplay)
                    { stringList = new List<string>(DayStringZeroAddFormatList); }
                    else
                    { stringList = new List<string>(DayStringFormatList); }
                    break;
                // JapaneseCalendarDisplay is not checked for times, so only the zero-fill and
                // kanji flags matter; with both false the result is TimeStringFormatList.
                case DAYTIME_CALC_KIND.TIME:
                    // ゼロ補填表示の組合せで分ける
                    if (info.ZeroAddDisplay && info.KanjiDisplay)
                    { stringList = new List<string>(TimeStringKanjiZeroAddFormatList); }
                    else if (!info.ZeroAddDisplay && info.KanjiDisplay)
                    { stringList = new List<string>(TimeStringKanjiFormatList); }
                    else if (info.ZeroAddDisplay && !info.KanjiDisplay)
                    { stringList = new List<string>(TimeStringZeroAddFormatList); }
                    else
                    { stringList = new List<string>(TimeStringFormatList); }
                    break;
                // Same failure result as GetDaytimeStringTable: a null list and false.
                default:
                    stringList = null;
                    return false;
            }

            return true;
        }


        private string[] DayTimeStringList =
        {
            "年",
            "月",
            "日",
            "時",
            "分",
            "秒",
        };
        private string[] DayStringList =
        {
            "年",
            "月",
            "日",
        };
        private string[] TimeStringList =
        {
            "時",
            "分",
            "秒",
        };
        /// <summary>
        /// Unpadded patterns used when no flag is set. A dotted yy.M.d form comes first, then slash
        /// and colon forms that drop units from the right, then forms starting at month and at day;
        /// 16 entries in all.
        /// </summary>
        private string[] DayTimeStringFormatList =
        {
            "yy.M.d",
            "y/M/d H:m:s",
            "y/M/d H:m",
            "y/M/d H",
            "y/M/d",
            "y/M",
            "y",
            "M/d H:m:s",
            "M/d H:m",
            "M/d H",
            "M/d",
            "M",
            "d H:m:s",
            "d H:m",
            "d H",
            "d"
        };
        /// <summary>
        /// The same 16 entries in the same order as DayTimeStringFormatList, with fields doubled
        /// for zero fill and yyyy for the year in the slash forms.
        /// </summary>
        private string[] DayTimeStringZeroAddFormatList =
        {
            "yy.MM.dd",
            "yyyy/MM/dd HH:mm:ss",
            "yyyy/MM/dd HH:mm",
            "yyyy/MM/dd HH",
            "yyyy/MM/dd",
            "yyyy/MM",
            "yyyy",
            "MM/dd HH:mm:ss",
            "MM/dd HH:mm",
            "MM/dd HH",
            "MM/dd",
            "MM",
            "dd HH:mm:ss",
            "dd HH:mm",
            "dd HH",
            "dd"
        };
        /// <summary>
        /// Kanji forms have no dotted entry, so this list and its zero-filled counterpart have 15
        /// entries, one fewer than the plain lists; an index in one style does not line up with the
        /// same index in another style.
        /// </summary>
        private string[] DayTimeStringKanjiFormatList =
        {
            "y年M月d日 H時m分s秒",
            "y年M月d日 H時m分",
            "y年M月d日 H時",
            "y年M月d日",
            "y年M月",
            "y年",
            "M月d日 H時m分s秒",
            "M月d日 H時m分",
            "M月d日 H時",
            "M月d日",
            "M月",
            "d日 H時m分s秒",
            "d日 H時m分",
            "d日 H時",
            "d日"
        };
        private string[] DayTimeStringKanjiZeroAddFormatList =
        {
            "yyyy年MM月dd日 HH時mm分ss秒",
            "yyyy年MM月dd日 HH時mm分",
            "yyyy年MM月dd日 HH時",
            "yyyy年MM月dd日",
            "yyyy年MM月",
            "yyyy年",
            "MM月dd日 HH時mm分ss秒",
            "MM月dd日 HH時mm分",
            "MM月dd日 HH時",
            "MM月dd日",
            "MM月",
            "dd日 HH時mm分ss秒",
            "dd日 HH時mm分",
            "dd日 HH時",
            "dd日"
        };
        /// <summary>
        /// Calendar-prefixed lists hold only the 6 forms that start with the year; the 和暦 text is
        /// part of each string as written.
        /// </summary>
        private string[] DayTimeStringJapaneseHistryFormatList =
        {
            "和暦y年M月d日 H時m分s秒",
            "和暦y年M月d日 H時m分",
            "和暦y年M月d日 H時",
            "和暦y年M月d日",
            "和暦y年M月",
            "和暦y年"
        };
        /// <summary>
        /// Zero-filled calendar forms use yy for the year, not the yyyy used in the slash and kanji
        /// zero-filled lists.
        /// </summary>
        private string[] DayTimeStringJapaneseHistryZeroAddFormatList =
        {
            "和暦yy年MM月dd日 HH時mm分ss秒",
            "和暦yy年MM月dd日 HH時mm分",
            "和暦yy年MM月dd日 HH時",
            "和暦yy年MM月dd日",
            "和暦yy年MM月",
            "和暦yy年"
        };
        /// <summary>
        /// Date-only lists follow the DAYTIME order with the time parts removed: 7 entries in the
        /// plain and zero-filled styles, 6 in kanji and 3 with the calendar prefix.
        /// </summary>
        private string[] DayStringFormatList =
        {
            "yy.M.d",
            "y/M/d",
            "y/M",
            "y",
            "M/d",
            "M",
            "d",
        };
        private string[] DayStringZeroAddFormatList =
        {
            "yy.MM.dd",
            "yyyy/MM/dd",
            "yyyy/MM",
            "yyyy",
            "MM/dd",
            "MM",
            "dd",
        };
        private string[] DayStringKanjiFormatList =
        {
            "y年M月d日",
            "y年M月",
            "y年",
            "M月d日",
            "M月",
            "d日",
        };
        private string[] DayStringKanjiZeroAddFormatList =
        {
            "yyyy年MM月dd日",
            "yyyy年MM月",
            "yyyy年",
            "MM月dd日",
            "MM月",
            "dd日",
        };
        private string[] DayStringJapaneseHistryFormatList =
        {
            "和暦y年M月d日",
            "和暦y年M月",
            "和暦y年",
        };
        private string[] DayStringJapaneseHistryZeroAddFormatList =
        {
            "和暦yy年MM月dd日",
            "和暦yy年MM月",
            "和暦yy年",
        };
        /// <summary>
        /// Each time list has 6 entries, running from hour-minute-second down to seconds alone.
        /// </summary>
        private string[] TimeStringFormatList =
        {
            "H:m:s",
            "H:m",
            "H",
            "m:s",
            "m",
            "s",
        };
        private string[] TimeStringZeroAddFormatList =
        {
            "HH:mm:ss",
            "HH:mm",
            "HH",
            "mm:ss",
            "mm",
            "ss",
        };
        private string[] TimeStringKanjiFormatList =
        {
            "H時m分s秒",
            "H時m分",
            "H時",
            "m分s秒",
            "m分",
            "s秒",
        };
        /// <summary>
        /// Chosen whenever both ZeroAddDisplay and KanjiDisplay are set, whatever
        /// JapaneseCalendarDisplay holds.
        /// </summary>
        private string[] TimeStringKanjiZeroAddFormatList =
        {
            "HH時mm分ss秒",
            "HH時mm分",
            "HH時",
            "mm分ss秒",
            "mm分",
            "ss秒",
        };
    }
}
