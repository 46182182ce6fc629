/*
 * Extends the expression parser with three functions (NOW, FLD and DATEFORMAT) and one constant
 * (BR), and passes every other name to the base parser. Callers fill FieldNames and FieldDatas as
 * parallel lists through SetFieldName and SetFieldData. FLD finds a name case-insensitively and
 * returns the datum at the same index. NOW and DATEFORMAT both end in FormatAnaly, which formats a
 * DateTime with the ja-JP culture on either the Japanese or the Gregorian calendar. For formats
 * that name a single date or time unit, such as "M月", FormatAnaly hands off to
 * MakeSentenceDateFormat, which builds the number itself instead of letting .NET read the string
 * as a standard pattern.
 */
using System;
using System.Collections;
using EvvoDex.Core.Common;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Core.Parts.Tables;

using EvvoDex.Template.Common;
using EvvoDex.Core.Parts.Frames;

namespace EvvoDex.Template.Common
{
    #region Expression class

    /// <summary>
    /// 拡張されたEasyVariantクラス
    /// </summary>
    public class Expression : ExpressionParser
    {
        /// <summary>フィールド名リスト</summary>
        public ArrayList FieldNames;
        /// <summary>フィールド内容リスト</summary>
        public ArrayList FieldDatas;


        /// <summary>フィールドリスト登録時のセット処理</summary>
        /// <param name="fieldName">フィールド名</param>

        public void SetFieldName(string fieldName)//フィールドリストを作るとき
        {
            // Names and data are paired only by position, so the nth SetFieldName call matches the
            // nth SetFieldData call; duplicate names are accepted, but GetFieldNumber only ever
            // finds the first.
            FieldNames.Add(fieldName);
        }
        /// <summary>フィールドに値を入れる</summary>
        /// <param name="fieldData">入れる値</param>
        public void SetFieldData(string fieldData)//フィールドに値を入れるとき
        {
            FieldDatas.Add(fieldData);
        }

        /// <summary>フィールドのクリア</summary>
        public void ClearFields()
        {
            // Both lists are cleared together so that names and data restart at index 0 in step.
            FieldNames.Clear();
            FieldDatas.Clear();
        }

        /// <summary>初期化</summary>
        public override void Reset()//変数値のみクリアする
        {
            // Only the base state is reset; the field lists are untouched, so ClearFields must be
            // called separately to drop them.
            base.Reset();
        }

        /// <summary>フィールドリストからフィールドリストNOを返します。</summary>
        /// <param name="fieldName">fieldname</param>
        /// <returns>フィールドリストNO</returns>
        private int GetFieldNumber(string fieldName)//フィールドリストからフィールドリストNOを探す
        {							//戻り値：
            //見つかったときはフィールドリストNO
            //見つからないときは-1 

            int fieldNumber = -1;
            // A linear scan comparing upper-cased names, so "code" matches "CODE"; the first match
            // wins, and an empty list or no match leaves -1.
            int fieldListCount = FieldNames.Count;
            int ixx;

            for (ixx = 0;ixx < fieldListCount; ixx++)
            {

                string tmpFieldName = (string)FieldNames[ixx];

                if (tmpFieldName.ToUpper() == fieldName.ToUpper())//同じものを見つけた
                {
                    fieldNumber = ixx;
                    break;
                }

            }
            return fieldNumber;
        }

        /// <summary>関数計算(拡張分）</summary>
        /// <param name="functionName">計算する関数名</param>
        /// <param name="ArgumentList">計算に必要な変数リスト</param>
        /// <param name="functionPos">パーサーの処理位置</param>
        /// <returns>計算された結果</returns>
        public override EasyVariant calcFunction(string functionName, ArrayList ArgumentList, int functionPos)
        {
            // The switch compares the upper-cased name, so "now", "Now" and "NOW" all select the
            // same case.
            string buffer = functionName.ToUpper();
            EasyVariant varResult = new EasyVariant();

            switch (buffer)
            {
                case "NOW":			//NOW関数
                    try
                    {
                        string str;
                        // 現在日時取得

                        if (ArgumentList.Count < 1 || ArgumentList.Count > 2)
                        {
                            // Any count other than 1 or 2 sets error 201 at the function position;
                            // break leaves the switch, so this error result is what gets returned.
                            varResult.SetError(201, functionPos);
                            break;
                        }
                        // The first argument is the format; only the exact codes "n", "d" and "t"
                        // are expanded to full patterns, and any other text passes through
                        // unchanged.
                        EasyVariant evnTmp = (EasyVariant)ArgumentList[0];
                        str = evnTmp.TextValue;
                        // For example, "d" becomes "yyyy/MM/dd", which contains "yy", so
                        // FormatAnaly formats it in a single ToString call.
                        if (str.CompareTo("n") == 0)
                            str = "yyyy/MM/dd hh:mm:ss";
                        if (str.CompareTo("d") == 0)
                            str = "yyyy/MM/dd";
                        if (str.CompareTo("t") == 0)
                            str = "hh:mm:ss";

                        // The optional second argument selects the Japanese calendar when it is
                        // any nonzero number; 0 or a missing argument keeps the Gregorian
                        // calendar.
                        bool jp = false;
                        if (ArgumentList.Count == 2)
                        {
                            evnTmp = (EasyVariant)ArgumentList[1];
                            if (evnTmp.NumericValue != 0.0M)
                                jp = true;
                        }

                        DateTime dt = DateTime.Now;

                        FormatAnaly(varResult, jp, str, dt);
                    }
                    catch
                    {
                        // Any exception while reading arguments or formatting becomes error 202.
                        varResult.SetError(202, functionPos);
                    }
                    break;

                case "FLD":				//フィールドに登録された値を取得する
					
                    try
                    {
                        if (ArgumentList.Count != 1)
                        {
                            // FLD takes exactly one argument, the field name; any other count
                            // gives error 201.
                            varResult.SetError(201, functionPos);
                            break;
                        }

                        EasyVariant evnTmp = (EasyVariant)ArgumentList[0];
						
                        string fieldName = evnTmp.TextValue;
                        int ix = GetFieldNumber(fieldName);
						
                        // An unknown field gives empty text, not an error.
                        if (ix < 0)//見つからないとき、空を返す
                        {
                            varResult.TextValue = "";
                            break;
                        }
                        try
                        {
                            // When the name is found but FieldDatas has no entry at that index, or
                            // the entry is not a string, the inner catch returns empty text; for
                            // example, with names A and B but one datum, FLD("b") gives index 1,
                            // which is out of range, so the result is "".
                            varResult.TextValue = (String)FieldDatas[ix];
                        }
                        catch (Exception)
                        {
                            varResult.TextValue = "";
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        varResult.SetError(202, functionPos);
                    }
                    break;

                case "DATEFORMAT":				//時間と日付の書式のフォーマットを取得する
                    try
                    {
                        EasyVariant evnTmp;

                        if (ArgumentList.Count < 2 || ArgumentList.Count > 3)
                        {
                            // DATEFORMAT takes two or three arguments: the date text, the format,
                            // and an optional calendar flag read the same way as in NOW.
                            varResult.SetError(201, functionPos);
                            break;
                        }
						
                        evnTmp = (EasyVariant)ArgumentList[0];
                        string tmpDay = evnTmp.TextValue;

                        // DateTime.Parse reads the text with the current culture; text it cannot
                        // parse throws, and the outer catch turns that into error 202.
                        DateTime dt = DateTime.Parse(tmpDay);

                        evnTmp = (EasyVariant)ArgumentList[1];
                        string fmt = evnTmp.TextValue;

                        bool jp = false;
                        if (ArgumentList.Count == 3)
                        {
                            evnTmp = (EasyVariant)ArgumentList[2];
                            if (evnTmp.NumericValue != 0.0M)
                                jp = true;
                        }

                        FormatAnaly(varResult, jp, fmt, dt);
                    }
                    catch (Exception)
                    {
                        varResult.SetError(202, functionPos);
                    }
                    break;
                default:
                    // Names not handled here go to the base with their original spelling, not the
                    // upper-cased one.
                    varResult = base.calcFunction(functionName, ArgumentList, functionPos);
                    break;
            }
            return varResult;
        }

        /// <summary>定数取得の拡張</summary>
        /// <param name="constantName">取得する定数名</param>
        /// <param name="constantPos">パーサーの処理位置</param>
        /// <returns>定数の値</returns>				

        public override EasyVariant calcConstant(string constantName, int constantPos)
        {
            string buffer = constantName.ToUpper();

            EasyVariant varResult = new EasyVariant();

            switch (buffer)
            {
                case "BR":
                    // BR yields the platform line break, for example "\r\n" on Windows.
                    varResult.TextValue = Environment.NewLine;
                    break;
                default:
                    // Unlike calcFunction, this passes the upper-cased name to the base.
                    varResult = base.calcConstant(buffer, constantPos);
                    break;
            }

            return varResult;
        }
		
        /// <summary>日付の日本語書式を文章に差し替える</summary>
        /// <param name="format">変換する文章</param>
        /// <param name="dt">日時</param>
        /// <param name="serchstr">検索ワード１(MM/不足しているのを０で表示したい場合)</param>
        /// <param name="repstr">検索ワード２(M/フォーマットを入れた場合)</param>
        /// <param name="time">日付</param>
        /// <param name="singlData">１１日等、８日不足は 「０８」にする</param>
        /// <returns>差し替えた文章</returns>
        public string MakeSentenceDateFormat(string format, DateTime dt, string serchstr, string repstr, int time, bool singlData)
        {
            // Builds one unit's text from the number time, padded to two digits only when format
            // begins with serchstr, followed by what is left of format once every repstr letter is
            // removed; for example, "MM月" with month 3 gives "03" then "月", so "03月", while "M月"
            // gives "3月".
            System.Globalization.CultureInfo ci =
                new System.Globalization.CultureInfo("ja-JP", true);

            //日に対してのみ（日本語対応）
            //MM（d )日の場合はd日をそのままにをフォーマットできないので
            string strReplase;

            //８文字の時は０８と出力させる
            if (format.IndexOf(serchstr, 0) == 0)
            {
                // D2 pads to at least two digits: 8 becomes "08" and 11 stays "11".
                strReplase = string.Format("{0:D2}", time);
            }
            else
            {
                strReplase = time.ToString();
            }

            // Every occurrence of repstr is removed, not only the leading run.
            format = format.Replace(repstr, "");

            //作ったデータが空の時はそのまま入れる
            string strData;
            if (format == "")
            {
                // When format held nothing but the unit letters, as with "M", only the number is
                // returned.
                strData = strReplase;
            }
            else if (singlData)
            {
                // The remainder is appended as literal text because a one-character string such as
                // "月" passed to ToString would be read as a standard format specifier.
                strData = strReplase + format;
            }
            else
            {
                // Otherwise the remainder is formatted: "M/d" with month 3 and day 5 gives "3"
                // plus ToString("/d"), which is "/5", so "3/5".
                strData = strReplase + dt.ToString(format, ci);
            }

            return strData;
        }

        /// <summary>時間と日付の書式の解析</summary>
        /// <param name="varRtn">戻り値</param>
        /// <param name="bJp">和暦フラグ</param>
        /// <param name="format">書式</param>
        /// <param name="dt">日付</param>
        public void FormatAnaly(EasyVariant varRtn, bool bJp, string format, DateTime dt)
        {
            // The result is written into varRtn.TextValue; nothing is returned.
            System.Globalization.CultureInfo ci =
                new System.Globalization.CultureInfo("ja-JP", true);

            if (bJp)
            {
                // With the Japanese calendar, year specifiers yield era years instead of Gregorian
                // years.
                ci.DateTimeFormat.Calendar =
                    new System.Globalization.JapaneseCalendar();
            }
            else
            {
                ci.DateTimeFormat.Calendar =
                    new System.Globalization.GregorianCalendar();
            }

            // Any format containing "yy", and every format when bJp is set, is handled by one
            // ToString call; the unit branches below only ever see Gregorian formats without "yy".
            if (bJp || format.IndexOf("yy", 0) != -1)
            {
				
                if (bJp)
                {
                    // Separators are rewritten into kanji units: "yy/MM/dd" becomes "yy年/MM/dd",
                    // then "yy年MM月/dd", then "yy年MM月dd日". Each step is skipped when its kanji is
                    // already present, so 年, 月 and 日 are never added twice.
                    if (format.IndexOf("yy") != -1 && format.IndexOf("yy年") == -1)
                    {
                        format = format.Replace("yy", "yy年");
                    }
                    else if (format.IndexOf("y年") == -1)
                    {
                        format = format.Replace("y", "y年");
                    }
                    if (format.IndexOf("/MM") != -1 && format.IndexOf("MM月") == -1)
                    {
                        format = format.Replace("/MM", "MM月");
                    }
                    else if (format.IndexOf("M月") == -1)
                    {
                        format = format.Replace("/M", "M月");
                    }
                    if (format.IndexOf("/dd") != -1 && format.IndexOf("dd日") == -1)
                    {
                        format = format.Replace("/dd", "dd日");
                    }
                    else if (format.IndexOf("d日") == -1)
                    {
                        format = format.Replace("/d", "d日");
                    }
                }
				
                varRtn.TextValue = dt.ToString(format, ci);
                return;
            }
			
            String s;
            String year;
            if (format.CompareTo("y年") == 0)
            {
                int i = dt.Year;
                s = i.ToString();
                // For the exact format "y年", the year number is substituted as literal digits
                // before formatting.
                format = format.Replace("y", s);
                varRtn.TextValue = dt.ToString(format, ci);
            }
            else if(format.IndexOf("y",0)!=-1)
            {
                year = dt.Year.ToString();
                // Any other format with a single "y" has every "y" replaced by the year number.
                format = format.Replace("y",year);
                varRtn.TextValue = dt.ToString(format, ci);
            }
            
            else if (format.CompareTo("M月") == 0 || format.CompareTo("MM月") == 0)
            {
                // Branch order decides the handling: the first unit letter found, in the order y,
                // M, d, H, h, m, s, picks the branch, so "M/d" goes to the month branch.
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "MM", "M", dt.Month, true);
            }
            else if (format.IndexOf("M",0) != -1)
            {
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "MM", "M", dt.Month, false);
            }
            else if (format.CompareTo("d日") == 0 || format.CompareTo("dd日") == 0)
            {
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "dd", "d", dt.Day, true);
            }
            else if(format.IndexOf("d",0) != -1)
            {
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "dd", "d", dt.Day, false);
            }
            else if (format.CompareTo("H時") == 0 || format.CompareTo("HH時") == 0)
            {
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "HH", "H", dt.Hour, true);
            }
            else if(format.IndexOf("H",0)!=-1)
            {
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "HH", "H", dt.Hour, false);
            }
            else if (format.CompareTo("h時") == 0 || format.CompareTo("hh時") == 0)
            {
                if (dt.Hour > 12)
                {
                    // The h branches convert to a 12-hour value by subtracting 12 above 12, so 15
                    // becomes 3, while 0 and 12 stay as they are.
                    dt = dt.AddHours(-12);
                }
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "hh", "h", dt.Hour, true);
            }
            else if (format.IndexOf("h", 0) != -1)
            {
                if (dt.Hour > 12)
                {
                    dt = dt.AddHours(-12);
                }
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "hh", "h", dt.Hour, false);
            }
            else if (format.CompareTo("m分") == 0 || format.CompareTo("mm分") == 0)
            {
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "mm", "m", dt.Minute, true);
            }
            else if (format.IndexOf("m", 0) != -1)
            {
                // For example, "mm:ss" at minute 5 and second 7 gives "05" plus ToString(":ss"),
                // so "05:07".
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "mm", "m", dt.Minute, false);
            }
            else if (format.IndexOf("s", 0) != -1)
            {
                // Seconds always pass true, so the remainder is appended literally: "ss秒" at
                // second 7 gives "07秒".
                varRtn.TextValue = MakeSentenceDateFormat(format, dt, "ss", "s", dt.Second, true);
            }
            else
            {
                // A format with none of these letters is formatted as given.
                varRtn.TextValue = dt.ToString(format, ci);
            }
        }
    }

    #endregion
}
