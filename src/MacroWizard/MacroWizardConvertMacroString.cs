/*
 * Converts a date-time calculation held in fDaytimeCalcInfo into a nested macro string, and back
 * again. CalculateListToMacro turns each DaytimeCalcList entry into one ADD call wrapped around
 * the previous result. It starts from a FLD call or a quoted literal base and can wrap the whole
 * expression in DATEFORMAT. MacroToDaytimeCalcInfo reverses this on the selected part of
 * MacroText. It narrows full-width characters, reads the base from the innermost ADD call, turns a
 * DATEFORMAT wrapper into format flags, and pairs the remaining ADD calls with their amounts to
 * rebuild DaytimeCalcList entries. Both public conversion methods catch exceptions and report
 * every failure as false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvoDex.Template.MacroWizard
{
    /// <summary>
    /// マクロウィザード用
    /// MacroString <->Object変換クラス
    /// </summary>
    public class MacroWizardConvertMacroString
    {
        /// <summary>
        /// Input and output of every conversion: the build direction reads DaytimeCalcList, the
        /// base date-time members and the format settings from it, and the parse direction writes
        /// those same members back.
        /// </summary>
        private MacroWizardDaytimeCalcInfo fDaytimeCalcInfo;

        /// <summary>
        /// Read only by MacroToCheckStr. There, an empty list selects direct input and a non-empty
        /// one selects database input for the base date-time, so it must be assigned before that
        /// call.
        /// </summary>
        private List<string> oneLineData;
        public List<string> OneLineData
        {
            get
            {
                return oneLineData;
            }
            set
            {
                oneLineData = value;
            }
        }

        private readonly string DATEFORMAT_MACRO_STRING = "DATEFORMAT";
        private readonly string ADDYEARS_MACRO_STRING = "ADDYEARS";
        private readonly string ADDMONTHS_MACRO_STRING = "ADDMONTHS";
        private readonly string ADDDAYS_MACRO_STRING = "ADDDAYS";
        private readonly string ADDHOURS_MACRO_STRING = "ADDHOURS";
        private readonly string ADDMINUTES_MACRO_STRING = "ADDMINUTES";
        private readonly string ADDSECONDS_MACRO_STRING = "ADDSECONDS";
        private readonly string FLD_MACRO_STRING = "FLD";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="daytimeCalcInfo">日時計算情報</param>
        public MacroWizardConvertMacroString(MacroWizardDaytimeCalcInfo daytimeCalcInfo)
        {
            fDaytimeCalcInfo = daytimeCalcInfo;
        }

        /// <summary>
        /// 計算式一覧マクロを作成
        /// </summary>
        /// <param name="macroString">計算式一覧</param>
        /// <returns>false:失敗、true:成功</returns>
        public bool CalculateListToMacro(ref string macroString)
        {
            try
            {
                // firstFlag marks the first calculation entry, whose first argument is the base
                // date-time. Every later entry takes the macro built so far as its first argument,
                // which nests the calls. Example: DB field Start with entries "直接 +1 年" and "直接 -2
                // 日" gives ADDYEARS( FLD( "Start" ), 1 ) and then ADDDAYS( ADDYEARS( FLD( "Start"
                // ), 1 ), -2 ).
                bool firstFlag = true;
                string firstArg = null;

                foreach (string calcString in fDaytimeCalcInfo.DaytimeCalcList)
                {
                    if (firstFlag)
                    {
                        // A database base is written as a FLD call on InputDbField. Otherwise day
                        // and time are joined by one space inside quotes, the same layout
                        // AnalyzeBaseDaytime later splits on that space.
                        if (fDaytimeCalcInfo.BaseDaytimeInputKind == DESIGNATED_METHOD.DB_INPUT)
                        {
                            firstArg = "FLD( \"";
                            firstArg += fDaytimeCalcInfo.InputDbField;
                            firstArg += "\" )";
                        }
                        else
                        {
                            firstArg = "\"";
                            firstArg += fDaytimeCalcInfo.InputDirectDay;
                            firstArg += " ";
                            firstArg += fDaytimeCalcInfo.InputDirectTime;
                            firstArg += "\"";
                        }
                        firstFlag = false;
                    }
                    else
                    {
                        firstArg = macroString;
                    }

                    // CalculateStringToMacro overwrites macroString rather than appending to it,
                    // which is why the previous value is copied into firstArg first. With an empty
                    // DaytimeCalcList the loop does nothing and macroString keeps the caller's
                    // value.
                    if (!CalculateStringToMacro(calcString, firstArg, ref macroString))
                    {
                        return false;
                    }
                }

                if (fDaytimeCalcInfo.OutputFormatFlag)
                {
                    if (!FormingMacroString(ref macroString))
                    {
                        return false;
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// 計算式１件をマクロに変換する
        /// </summary>
        /// <param name="calculateString">計算式</param>
        /// <param name="firstArg">引数１</param>
        /// <param name="macroString">マクロ文字列作成用</param>
        /// <returns>false:ERROR、true:SUCCESS</returns>
        private bool CalculateStringToMacro(string calculateString, string firstArg, ref string macroString)
        {
            try
            {
                string unitString = null;

                // The unit is the last character of the entry. Entries have the layout prefix,
                // space, sign or space, amount, space, unit, for example "直接 +1 年" or "ＤＢ  Days
                // 日", as produced by AnalyzeDaytimeMacroString. An unknown unit returns false
                // before macroString is changed.
                unitString = calculateString.Substring(calculateString.Length - 1, 1);
                if (unitString == "年")
                {
                    macroString = ADDYEARS_MACRO_STRING + "( ";
                }
                else if (unitString == "月")
                {
                    macroString = ADDMONTHS_MACRO_STRING + "( ";
                }
                else if (unitString == "日")
                {
                    macroString = ADDDAYS_MACRO_STRING + "( ";
                }
                else if (unitString == "時")
                {
                    macroString = ADDHOURS_MACRO_STRING + "( ";
                }
                else if (unitString == "分")
                {
                    macroString = ADDMINUTES_MACRO_STRING + "( ";
                }
                else if (unitString == "秒")
                {
                    macroString = ADDSECONDS_MACRO_STRING + "( ";
                }
                else
                {
                    return false;     // 想定外
                }

                macroString = macroString + firstArg;
                macroString = macroString + ", ";

                // The amount sits from index 4 up to the space before the unit, hence Substring(4,
                // Length - 6): in "直接 +12 日" (length 8) that takes two characters, "12". For
                // direct input the sign at index 3 decides whether a minus is written. A plus is
                // dropped, so positive amounts appear unsigned.
                if (calculateString.Substring(0, 2) == "直接")
                {
                    unitString = calculateString.Substring(3, 1);
                    if (unitString == "-" || unitString == "－") // ハイフンは「－」の可能性有り
                    {
                        macroString = macroString + "-";
                    }
                    macroString = macroString + calculateString.Substring(4, calculateString.Length - 6);
                }
                else
                {
                    macroString = macroString + FLD_MACRO_STRING + "( \"";
                    unitString = calculateString.Substring(4, calculateString.Length - 6);
                    macroString = macroString + unitString;
                    macroString = macroString + "\" )";
                }

                macroString = macroString + " )";

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// フォーマットされたマクロ文字列の作成
        /// </summary>
        /// <param name="macroString">マクロ文字列</param>
        /// <returns>false:失敗、true:成功</returns>
        private bool FormingMacroString(ref string macroString)
        {
            try
            {
                string tmpMacroString = macroString;

                // The previous expression becomes the first argument, followed by the format in
                // quotes and then a flag: 1 when JapaneseCalendarDisplay is set, 0 otherwise.
                // Example: format yyyy/MM/dd without Japanese calendar gives DATEFORMAT( expr,
                // "yyyy/MM/dd", 0 ).
                macroString = DATEFORMAT_MACRO_STRING + "( ";
                macroString = macroString + tmpMacroString;
                macroString = macroString + ", \"";
                if (fDaytimeCalcInfo.JapaneseCalendarDisplay)
                {
                    // 和暦表示の為、"g"に置換して戻す
                    macroString = macroString + fDaytimeCalcInfo.OutputFormat.Replace("和暦", "g");
                    macroString = macroString + "\", 1 )";
                }
                else
                {
                    macroString = macroString + fDaytimeCalcInfo.OutputFormat;
                    macroString = macroString + "\", 0 )";
                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// マクロ文字列を分析して、エラーチェックを行う
        /// </summary>
        /// <returns>false:入力画面に戻る、true:Mapに戻る</returns>
        public bool MacroToCheckStr()
        {
            // Substring throws if the selection runs past MacroText, and this method has no catch.
            // A zero-length selection is the only case that returns false. It also resets the
            // input kinds: changes become direct input, and the base becomes database input
            // exactly when OneLineData has entries.
            string selString = fDaytimeCalcInfo.MacroText.Substring(fDaytimeCalcInfo.MacroTextSelStartIndex, fDaytimeCalcInfo.MacroTextSelLength);
            if (selString == "" && fDaytimeCalcInfo.MacroTextSelLength == 0)
            {
                //ドラッグで選択が無ければ、マクロの解析、逆転をしない
                fDaytimeCalcInfo.DaytimeFluctuationInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                if (OneLineData.Count == 0)
                {
                    fDaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                }
                else
                {
                    fDaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DB_INPUT;
                }

                return false;
            }

            return true;
        }

        /// <summary>日時マクロ文字列を日時計算情報クラスに変換する</summary>
        /// <returns>false:失敗、 true:成功</returns>
        public bool MacroToDaytimeCalcInfo()
        {
            try
            {
                // With nothing selected at position 0, the whole MacroText is analysed and
                // MacroTextSelLength is set to its length. After that, the "start 0 and length 0"
                // shortcuts in the analysers apply only when MacroText itself is empty.
                string macroString = fDaytimeCalcInfo.MacroText.Substring(fDaytimeCalcInfo.MacroTextSelStartIndex, fDaytimeCalcInfo.MacroTextSelLength);
                if (macroString == "" && fDaytimeCalcInfo.MacroTextSelStartIndex == 0 && fDaytimeCalcInfo.MacroTextSelLength == 0)
                {
                    //ドラッグで選択が無ければ、マクロの解析、逆転をしない
                    macroString = fDaytimeCalcInfo.MacroText;
                    fDaytimeCalcInfo.MacroTextSelLength = fDaytimeCalcInfo.MacroText.Length;
                }
                // StrConv with VbStrConv.Narrow turns full-width characters into half-width ones,
                // so full-width letters, digits, brackets and commas match the ASCII searches
                // below. Kanji such as the unit characters have no narrow form and stay as they
                // are.
                string wideMacroString = Microsoft.VisualBasic.Strings.StrConv(macroString, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                macroString = wideMacroString;

                // Order matters: AnalyzeBaseDaytime reads the base from the full text,
                // AnalyzeDateFormatMacro then strips the DATEFORMAT wrapper through ref, and
                // AnalyzeDaytimeMacroString works on that stripped remainder.
                if (!AnalyzeBaseDaytime(macroString))
                {
                    return false;
                }

                if (!AnalyzeDateFormatMacro(ref macroString))
                {
                    return false;
                }
                if (!AnalyzeDaytimeMacroString(macroString))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }

        /// <summary>基となる日時マクロ文字列の解析処理</summary>
        /// <returns>false:失敗、 true:成功</returns>
        private bool AnalyzeBaseDaytime(string macroString)
        {
            if (macroString == "")
            {
                return true;
            }
            // 文字列全選択の場合は基となる日時の解析は不要
            if (fDaytimeCalcInfo.MacroTextSelStartIndex == 0 && fDaytimeCalcInfo.MacroTextSelLength == 0)
            {
                return true;
            }

            // Unbalanced brackets are rejected before any position arithmetic; ADDDAYS( FLD(
            // "Start" ), 1 has two openings and one closing.
            int startBracketCount = GetTatgetCharCount(macroString, "(");
            int endBracketCount = GetTatgetCharCount(macroString, ")");
            if (startBracketCount != endBracketCount)
            {
                return false;
            }

            // The base is the first argument of the innermost call, which in a nested macro is the
            // last ADD in the text. GetTatgetStringIndex returns one past the start of that ADD,
            // so the cut keeps everything from its second letter. Example: in ADDDAYS( ADDYEARS(
            // FLD( "Start" ), 1 ), -2 ) the second ADD starts at 9. The text from 10 is then cut
            // at its first comma to DDYEARS( FLD( "Start" ) ).
            int tgtCount = GetTatgetCharCount(macroString, "ADD");
            int tgtStrIndex = GetTatgetStringIndex(macroString, "ADD", tgtCount);

            macroString = macroString.Substring(tgtStrIndex, macroString.Length - tgtStrIndex);
            int editIndex = macroString.IndexOf(",");
            macroString = macroString.Substring(0, editIndex);

            // The name or literal is taken between the first and last double quote of that piece,
            // giving Start in the example. A piece without quotes makes Substring throw, which the
            // caller's catch turns into false.
            editIndex = macroString.IndexOf("\"");
            string timeString = macroString.Substring(editIndex + 1, macroString.Length - (editIndex + 1));
            editIndex = timeString.LastIndexOf("\"");
            timeString = timeString.Substring(0, editIndex);

            // A FLD call in the piece marks a database base. Anything else is read as a quoted
            // "day time" literal and split on its space, so a literal without a space throws at
            // index 1 and the caller returns false.
            int findIndex = macroString.IndexOf(FLD_MACRO_STRING, 0, StringComparison.OrdinalIgnoreCase);
            if (findIndex != -1)
            {
                //DB日時
                fDaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DB_INPUT;
                fDaytimeCalcInfo.InputDbField = timeString;
            }
            else
            {
                //直接日時
                fDaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                string[] directInputDaytime = timeString.Split(' ');

                string directInputDay = Microsoft.VisualBasic.Strings.StrConv(directInputDaytime[0], Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                fDaytimeCalcInfo.InputDirectDay = directInputDay;

                string directInputTime = Microsoft.VisualBasic.Strings.StrConv(directInputDaytime[1], Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                fDaytimeCalcInfo.InputDirectTime = directInputTime;
            }

            return true;
        }

        /// <summary>指定した文字が何文字見つかるか</summary>
        /// <param name="sourceString">指定文字列</param>
        /// <param name="findString">指定文字</param>
        /// <returns>数</returns>
        private int GetTatgetCharCount(string sourceString, string findString)
        {
            // Counts every occurrence, restarting one character after each match, so overlapping
            // matches count separately: "((" holds two of "(" and "aaa" holds two of "aa".
            int findCount = 0;
            int sourceStrIndex = 0;

            while (true)
            {
                sourceStrIndex = sourceString.IndexOf(findString, sourceStrIndex);
                if (sourceStrIndex == -1)
                {
                    break;
                }
                sourceStrIndex++;
                findCount++;
            }

            return findCount;
        }

        /// <summary>指定した文字が何文字見つかるかチェックし、何文字まで見つけた位置を返す</summary>
        /// <param name="sourceString">指定文字列</param>
        /// <param name="findString">検索文字列</param>
        /// <param name="targetCount">何文字</param>
        /// <returns>何文字目の位置か</returns>
        private int GetTatgetStringIndex(string sourceString, string findString, int targetCount)
        {
            // Returns one past the start of the targetCount-th match, 0 when targetCount is 0, and
            // -1 when there are fewer matches. Example: "xADDyADD" with count 2 gives 6, the index
            // of the D after the second match's A.
            int sourceStrIndex = 0;

            for (int i = 0; i < targetCount; i++)
            {
                sourceStrIndex = sourceString.IndexOf(findString, sourceStrIndex);
                if (sourceStrIndex == -1)
                {
                    return -1;
                }
                sourceStrIndex++;
            }

            return sourceStrIndex;
        }

        /// <summary>DATEFORMATマクロの分析処理</summary>
        /// <param name="macroString">マクロ文章</param>
        /// <returns>false:失敗、true:成功</returns>
        private bool AnalyzeDateFormatMacro(ref string macroString)
        {
            try
            {
                if (fDaytimeCalcInfo.MacroTextSelStartIndex == 0 && fDaytimeCalcInfo.MacroTextSelLength == 0)
                {
                    //ドラッグで選択が無ければ、マクロの解析、逆転をしない
                    return true;
                }

                macroString = macroString.Trim();
                // DATEFORMAT is accepted only at the very start of the trimmed text and only once,
                // because it must wrap the whole expression. When it is absent the output format
                // is switched off; anywhere else the method returns false.
                int findIndex = macroString.IndexOf(DATEFORMAT_MACRO_STRING, StringComparison.OrdinalIgnoreCase);
                if (findIndex == -1)
                {
                    fDaytimeCalcInfo.OutputFormatFlag = false;
                    return true;
                }
                if (findIndex == 0)
                {
                    //DATEFORMATが後から出て来る可能性が無いか、チェック
                    if (macroString.IndexOf(DATEFORMAT_MACRO_STRING, findIndex + 1, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        //ADDYEARSの前にDATEFORMATがある。エラー
                        return false;
                    }

                    // Once the DATEFORMAT( opening is removed, the last two commas bracket the
                    // format. The text after the second-to-last comma holds the quoted format, the
                    // flag and the closing bracket; the text before it is the inner expression.
                    // Example: DATEFORMAT( ADDDAYS( FLD( "Start" ), 1 ), "yyyy/MM/dd", 0 ) splits
                    // into ADDDAYS( FLD( "Start" ), 1 ) and "yyyy/MM/dd", 0 ).
                    macroString = macroString.Replace(DATEFORMAT_MACRO_STRING + "(", "");
                    findIndex = macroString.LastIndexOf(",");
                    if (findIndex == -1)
                    {
                        return false;
                    }
                    findIndex = macroString.LastIndexOf(",", findIndex - 1);
                    if (findIndex == -1)
                    {
                        return false;
                    }
                    string formatString = macroString.Substring(findIndex + 1);
                    macroString = macroString.Remove(findIndex);

                    if (!AnalyzeDataFormatString(formatString))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>DATEFORMATをフラグ＆表示形式に変換する</summary>
        /// <param name="formatString">DATEFORMAT</param>
        /// <returns>false:失敗、true:成功</returns>
        private bool AnalyzeDataFormatString(string formatString)
        {
            // After quotes are removed, only the part before the first comma becomes OutputFormat,
            // so the 0 or 1 flag and the bracket are dropped. The Japanese calendar setting is
            // instead derived from a g in the format, which FormingMacroString writes in place of
            // 和暦.
            fDaytimeCalcInfo.OutputFormatFlag = true;
            formatString = formatString.Replace("\"", "");
            string[] formats = formatString.Split(',');
            fDaytimeCalcInfo.OutputFormat = formats[0].Trim();
            // Each display flag is recomputed from OutputFormat alone. Example: yyyy年M月d日 H時 gives
            // KanjiDisplay, ZeroAddDisplay and TimeNotationDisplay true and
            // JapaneseCalendarDisplay false. gy.M.d sets only JapaneseCalendarDisplay.
            if (fDaytimeCalcInfo.OutputFormat.Contains("年") || fDaytimeCalcInfo.OutputFormat.Contains("月") ||
                fDaytimeCalcInfo.OutputFormat.Contains("日") || fDaytimeCalcInfo.OutputFormat.Contains("時") ||
                fDaytimeCalcInfo.OutputFormat.Contains("分") || fDaytimeCalcInfo.OutputFormat.Contains("秒"))
            {
                fDaytimeCalcInfo.KanjiDisplay = true;
            }
            else
            {
                fDaytimeCalcInfo.KanjiDisplay = false;
            }
            if (fDaytimeCalcInfo.OutputFormat.Contains("g"))
            {
                fDaytimeCalcInfo.JapaneseCalendarDisplay = true;
            }
            else
            {
                fDaytimeCalcInfo.JapaneseCalendarDisplay = false;
            }
            // yy counts toward ZeroAddDisplay only when "yy." appears nowhere in the format, so
            // yyyy.M.d gives false while yyyy/M/d gives true.
            if ((fDaytimeCalcInfo.OutputFormat.Contains("yy") && !fDaytimeCalcInfo.OutputFormat.Contains("yy.")) ||
                (fDaytimeCalcInfo.OutputFormat.Contains("MM") || fDaytimeCalcInfo.OutputFormat.Contains("dd") ||
                 fDaytimeCalcInfo.OutputFormat.Contains("HH") || fDaytimeCalcInfo.OutputFormat.Contains("hh") ||
                 fDaytimeCalcInfo.OutputFormat.Contains("mm") || fDaytimeCalcInfo.OutputFormat.Contains("ss")))
            {
                fDaytimeCalcInfo.ZeroAddDisplay = true;
            }
            else
            {
                fDaytimeCalcInfo.ZeroAddDisplay = false;
            }
            if (fDaytimeCalcInfo.OutputFormat.Contains("H"))
            {
                fDaytimeCalcInfo.TimeNotationDisplay = true;
            }
            else
            {
                fDaytimeCalcInfo.TimeNotationDisplay = false;
            }

            return true;
        }

        /// <summary>日時変動系マクロの分析処理</summary>
        /// <param name="macroString">マクロ文章</param>
        /// <returns>false:失敗、true:成功</returns>
        private bool AnalyzeDaytimeMacroString(string macroString)
        {
            try
            {
                if (fDaytimeCalcInfo.MacroTextSelStartIndex == 0 && fDaytimeCalcInfo.MacroTextSelLength == 0)
                {
                    //ドラッグで選択が無ければ、マクロの解析、逆転をしない
                    return true;
                }

                List<string> unitStringList = new List<string>();
                List<string> calcStringList = new List<string>();

                // MakeDaytimeList returns the units with the innermost call first and the amounts
                // in text order, which for a nested macro is also innermost first, so index i
                // pairs each amount with its unit. Example: ADDDAYS( ADDYEARS( FLD( "Start" ), 1
                // ), -2 ) gives units 年, 日 and amounts 1, -2.
                if (!MakeDaytimeList(macroString, ref unitStringList, ref calcStringList))
                {
                    return false;
                }

                if (unitStringList.Count != calcStringList.Count)
                {
                    return false;
                }

                int i = 0;

                string calcString, tmpStr;
                int findIndex;

                foreach (string calcStr in calcStringList)
                {
                    calcString = null;
                    tmpStr = null;

                    // A database amount keeps the text between its first and last quote and is
                    // written as "ＤＢ  name unit" with two spaces, the layout
                    // CalculateStringToMacro cuts at index 4. The name is also collected in
                    // DbFluctuationField. Only the first entry sets DaytimeFluctuationInputKind.
                    if (calcStr.IndexOf(FLD_MACRO_STRING, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        findIndex = calcStr.IndexOf("\"");
                        calcString = calcStr.Substring(findIndex + 1, calcStr.Length - (findIndex + 1));
                        findIndex = calcString.LastIndexOf("\"");
                        tmpStr = calcString.Substring(0, findIndex);
                        calcString = "ＤＢ  " + tmpStr + " " + unitStringList[i];
                        if (i == 0)
                        {
                            fDaytimeCalcInfo.DaytimeFluctuationInputKind = DESIGNATED_METHOD.DB_INPUT;
                        }
                        fDaytimeCalcInfo.DbFluctuationField.Add(tmpStr);
                    }
                    else
                    {
                        // A direct amount must parse as an int and must not contain a plus,
                        // matching the builder, which never writes one. A missing sign becomes an
                        // explicit +, so 1 becomes "直接 +1 年" and -2 becomes "直接 -2 日", the layout
                        // CalculateStringToMacro reads back.
                        calcString = "直接 ";
                        try
                        {
                            int.Parse(calcStr);
                        }
                        catch
                        {
                            return false;
                        }
                        if (calcStr.Contains("+"))
                        {
                            return false;
                        }
                        if (calcStr.Substring(0, 1) != "-")
                        {
                            calcString = calcString + "+";
                        }
                        calcString = calcString + calcStr + " " + unitStringList[i];
                        if (i == 0)
                        {
                            fDaytimeCalcInfo.DaytimeFluctuationInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                        }
                    }
                    i++;
                    fDaytimeCalcInfo.DaytimeCalcList.Add(calcString);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>日時変動系マクロから計算式リストを作る</summary>
        /// <param name="macroString">指定文字列</param>
        /// <param name="unitStringList">日月年系リスト</param>
        /// <param name="calcStringList">計算文字列リスト</param>
        /// <returns>false:失敗、true:成功</returns>
        private bool MakeDaytimeList(string macroString, ref List<string> unitStringList, ref List<string> calcStringList)
        {
            string[] tmpCalcStr;
            bool baseStringFlag;
            string anaString;

            try
            {
                // Splitting on commas gives first the nested ADD openings with the base argument,
                // then one piece per amount followed by the closing brackets of its call. For the
                // example the pieces are the head ending in FLD( "Start" ), then " 1 )" and " -2
                // )".
                tmpCalcStr = macroString.Split(',');

                baseStringFlag = true;

                foreach (string calcStr in tmpCalcStr)
                {
                    anaString = calcStr;
                    if (baseStringFlag)
                    {
                        // GetUnitList lists units in text order, outermost first, and Reverse
                        // turns that into innermost first to match the amounts. The ref argument
                        // carries back the new list that SortStringList builds.
                        GetUnitList(anaString, ref unitStringList);
                        unitStringList.Reverse();

                        baseStringFlag = false;
                    }
                    else
                    {
                        int findIndex;
                        // An FLD amount is cut before its last closing bracket, so FLD( "Days" ) )
                        // keeps the FLD call's own bracket. A direct amount loses all brackets, so
                        // " -2 )" becomes -2 after trimming.
                        if (calcStr.IndexOf(FLD_MACRO_STRING, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            findIndex = anaString.LastIndexOf(")");

                            anaString = anaString.Substring(0, findIndex);
                        }
                        else
                        {
                            anaString = anaString.Replace(")", "");

                        }
                        anaString = anaString.Trim();

                        calcStringList.Add(anaString);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>日月年含む文章を解析して、日月年系リストを作る</summary>
        /// <param name="stringData">指定文字列</param>
        /// <param name="unitStringList">日月年系リスト</param>
        /// <returns>false:失敗、true:成功</returns>
        private bool GetUnitList(string stringData, ref List<string> unitStringList)
        {
            try
            {
                stringData = stringData.Trim();

                List<int> indexlist = new List<int>();
                // The six names are searched one after another, so positions arrive grouped by
                // name, and SortStringList reorders the units by position. Example: for ADDDAYS(
                // ADDYEARS( FLD( "Start" ) the searches give 年 at 9, then 日 at 0, sorted to 日, 年.
                if (!GetUnitList(stringData, ADDYEARS_MACRO_STRING, indexlist, unitStringList))
                {
                    return false;
                }
                if (!GetUnitList(stringData, ADDMONTHS_MACRO_STRING, indexlist, unitStringList))
                {
                    return false;
                }
                if (!GetUnitList(stringData, ADDDAYS_MACRO_STRING, indexlist, unitStringList))
                {
                    return false;
                }
                if (!GetUnitList(stringData, ADDHOURS_MACRO_STRING, indexlist, unitStringList))
                {
                    return false;
                }
                if (!GetUnitList(stringData, ADDMINUTES_MACRO_STRING, indexlist, unitStringList))
                {
                    return false;
                }
                if (!GetUnitList(stringData, ADDSECONDS_MACRO_STRING, indexlist, unitStringList))
                {
                    return false;
                }

                if (!SortStringList(indexlist, ref unitStringList))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>日月年系リストを正しい順に並べ直す処理</summary>
        /// <param name="findIndexList">検索IndexList</param>
        /// <param name="unitStringList">日月年系リスト</param>
        /// <returns>false:失敗、true:成功</returns>
        private bool SortStringList(List<int> findIndexList, ref List<string> unitStringList)
        {
            List<string> resultStringList;
            int findMinIndex;

            try
            {
                resultStringList = new List<string>();

                // Selection by minimum: each pass moves the unit with the smallest remaining
                // position into the result and removes that entry from both lists, leaving both
                // inputs empty. Positions [9, 0] with units [年, 日] give 日 first, then 年.
                while (true)
                {
                    if (findIndexList.Count <= 0)
                    {
                        break;
                    }

                    findMinIndex = findIndexList[0];
                    foreach (int num in findIndexList)
                    {
                        findMinIndex = Math.Min(findMinIndex, num);
                    }

                    int minIndex = findIndexList.IndexOf(findMinIndex);

                    resultStringList.Add(unitStringList[minIndex]);
                    findIndexList.RemoveAt(minIndex);
                    unitStringList.RemoveAt(minIndex);
                }
                unitStringList = resultStringList;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>日月年系の何れかの文字がリストに入っている場合Listに追加
        /// 日月年系の文字数の順に並べていく。</summary>
        /// <param name="stringData">指定文章</param>
        /// <param name="findString">検索文字列</param>
        /// <param name="indexList">検索Indexリスト</param>
        /// <param name="unitStringList">日月年系文字リスト</param>
        /// <returns>false:失敗、true:成功</returns>
        private bool GetUnitList(string stringData, string findString, List<int> indexList, List<string> unitStringList)
        {
            try
            {
                int findIndex = 0;

                while (true)
                {
                    // Every occurrence is found case-insensitively, and the search resumes after
                    // the whole name, so two ADDDAYS calls both add 日. Positions and units are
                    // added at the same index in their two lists, which SortStringList relies on.
                    findIndex = stringData.IndexOf(findString, findIndex, StringComparison.OrdinalIgnoreCase);
                    if (findIndex == -1)
                    {
                        break;
                    }

                    indexList.Add(findIndex);

                    if (findString == ADDYEARS_MACRO_STRING)
                    {
                        unitStringList.Add("年");
                    }
                    else if (findString == ADDMONTHS_MACRO_STRING)
                    {
                        unitStringList.Add("月");
                    }
                    else if (findString == ADDDAYS_MACRO_STRING)
                    {
                        unitStringList.Add("日");
                    }
                    else if (findString == ADDHOURS_MACRO_STRING)
                    {
                        unitStringList.Add("時");
                    }
                    else if (findString == ADDMINUTES_MACRO_STRING)
                    {
                        unitStringList.Add("分");
                    }
                    else if (findString == ADDSECONDS_MACRO_STRING)
                    {
                        unitStringList.Add("秒");
                    }
                    else
                    {
                        return false;
                    }
                    findIndex += findString.Length;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
