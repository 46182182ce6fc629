/*
 * Evaluates a small expression language with a hand-written recursive-descent parser over the
 * Expression string. Each read of Answer resets the cursor and error state and descends comparison
 * → concatenation → additive → multiplicative → unary → primary. Each level loops over its
 * operators, so operators of equal precedence associate left to right. Primaries read literals,
 * parenthesised sub-expressions, function calls and constants. Calls and constants go through the
 * virtual calcFunction and calcConstant after all arguments have been evaluated. The first error
 * is kept in a shared field: every loop stops once it is set, and Evaluate returns that error
 * instead of the partial result.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace EvvoDex.Library.ExpressionParser
{
    /// <summary>
    /// マクロ数式の解析・計算クラス
    /// </summary>
    /// <remarks>
    /// 演算子（優先度の低い順）：比較 = &lt; &gt; &lt;= &gt;=（真=1,偽=0）、文字列結合 &amp;、加減 + -、乗除剰余 * / %、単項 -。
    /// 値：数値、"文字列"（"" で " を表す）、括弧、関数呼び出し NAME( 引数, ... )、定数 NAME。
    /// 関数と定数は派生クラスで calcFunction / calcConstant をオーバーライドして拡張します。
    /// エラー時は結果の EasyVariant にエラーコードが設定され、値は 0 になります。
    /// </remarks>
    public class ExpressionParser
    {
        /// <summary>構文エラー</summary>
        public const int ErrorSyntax = 101;
        /// <summary>文字列が閉じられていない</summary>
        public const int ErrorString = 102;
        /// <summary>括弧が閉じられていない</summary>
        public const int ErrorBracket = 103;
        /// <summary>未定義の関数</summary>
        public const int ErrorFunction = 104;
        /// <summary>未定義の定数</summary>
        public const int ErrorConstant = 105;
        /// <summary>引数の数が不正</summary>
        public const int ErrorArgumentCount = 201;
        /// <summary>関数の評価に失敗</summary>
        public const int ErrorEvaluation = 202;
        /// <summary>数値でない値による演算</summary>
        public const int ErrorType = 301;
        /// <summary>0 による除算</summary>
        public const int ErrorDivideByZero = 302;

        /// <summary>日時関数が返す日時の書式</summary>
        private const string DateTimeFormat = "yyyy/M/d HH:mm:ss.fffffff";

        /// <summary>
        /// Only the source text is kept between evaluations; nothing is cached.
        /// </summary>
        private string _expression = string.Empty;

        // 解析中の状態
        private string _text;
        /// <summary>
        /// Index of the next unread character in _text, shared by every parse method.
        /// </summary>
        private int _pos;
        /// <summary>
        /// First error met during the current evaluation. Non-null means parsing is abandoned and
        /// this object becomes the answer.
        /// </summary>
        private EasyVariant _error;

        /// <summary>計算する数式</summary>
        public string Expression
        {
            get { return this._expression; }
            set { this._expression = value ?? string.Empty; }
        }

        /// <summary>数式の計算結果</summary>
        public EasyVariant Answer
        {
            // Parses and computes again on every read, so reading twice does the work twice.
            get { return this.Evaluate(); }
        }

        /// <summary>初期化（数式をクリアする）</summary>
        public virtual void Reset()
        {
            // Clears only the expression; the parse state is reinitialised by each evaluation
            // anyway.
            this._expression = string.Empty;
        }

        #region 関数・定数

        /// <summary>関数計算</summary>
        /// <param name="functionName">関数名（大文字）</param>
        /// <param name="ArgumentList">計算済みの引数（EasyVariant）のリスト</param>
        /// <param name="functionPos">数式中の関数の位置</param>
        /// <returns>計算結果</returns>
        public virtual EasyVariant calcFunction(string functionName, ArrayList ArgumentList, int functionPos)
        {
            // Starts as numeric 0. When CheckCount fails it records error 201 on this object and
            // the case breaks, leaving it as the result.
            EasyVariant result = new EasyVariant();
            // Upper-cases again so that a derived class passing a mixed-case name to the base
            // still matches.
            string name = functionName.ToUpper();
            try
            {
                switch (name)
                {
                    case "LEFT":
                        if (!CheckCount(result, ArgumentList, 2, functionPos)) break;
                        {
                            string s = Arg(ArgumentList, 0).TextValue;
                            int n = ToInt(Arg(ArgumentList, 1));
                            // The count is clamped to the string length: LEFT("abcdef", 10) gives
                            // "abcdef" and a negative count gives "".
                            result.TextValue = s.Substring(0, Clamp(n, 0, s.Length));
                        }
                        break;
                    case "RIGHT":
                        if (!CheckCount(result, ArgumentList, 2, functionPos)) break;
                        {
                            string s = Arg(ArgumentList, 0).TextValue;
                            int n = Clamp(ToInt(Arg(ArgumentList, 1)), 0, s.Length);
                            // RIGHT("abcdef", 2) gives n = 2 and returns Substring(4), which is
                            // "ef".
                            result.TextValue = s.Substring(s.Length - n);
                        }
                        break;
                    case "MID":
                        if (!CheckCount(result, ArgumentList, 3, functionPos)) break;
                        {
                            string s = Arg(ArgumentList, 0).TextValue;
                            // The start position is 1-based. MID("abcdef", 2, 3) gives start 1 and
                            // length Clamp(3, 0, 5) = 3, so the result is "bcd".
                            int start = Clamp(ToInt(Arg(ArgumentList, 1)) - 1, 0, s.Length);
                            int n = Clamp(ToInt(Arg(ArgumentList, 2)), 0, s.Length - start);
                            result.TextValue = s.Substring(start, n);
                        }
                        break;
                    case "REPLACE":
                        if (!CheckCount(result, ArgumentList, 3, functionPos)) break;
                        {
                            string s = Arg(ArgumentList, 0).TextValue;
                            string find = Arg(ArgumentList, 1).TextValue;
                            // String.Replace throws on an empty search string, so an empty find
                            // returns the input unchanged.
                            result.TextValue = find.Length == 0 ? s : s.Replace(find, Arg(ArgumentList, 2).TextValue);
                        }
                        break;
                    case "IF":
                        if (!CheckCount(result, ArgumentList, 3, functionPos)) break;
                        // Returns the selected argument object itself. Both branches were already
                        // evaluated, because arguments are computed before the call. Non-numeric
                        // text as the condition reads as 0, which is false.
                        result = Arg(ArgumentList, Arg(ArgumentList, 0).NumericValue != 0M ? 1 : 2);
                        break;
                    case "FORMAT":
                        if (!CheckCount(result, ArgumentList, 2, functionPos)) break;
                        // Uses decimal.ToString with the second argument as the format:
                        // FORMAT(3.14159, "0.00") gives "3.14". A bad format throws and becomes
                        // error 202.
                        result.TextValue = Arg(ArgumentList, 0).NumericValue.ToString(Arg(ArgumentList, 1).TextValue, CultureInfo.InvariantCulture);
                        break;
                    case "ADDYEARS":
                    case "ADDMONTHS":
                    case "ADDDAYS":
                    case "ADDHOURS":
                    case "ADDMINUTES":
                    case "ADDSECONDS":
                        if (!CheckCount(result, ArgumentList, 2, functionPos)) break;
                        {
                            // DateTime.Parse uses the current culture. Text it cannot read throws
                            // and is reported as ErrorEvaluation.
                            DateTime dt = DateTime.Parse(Arg(ArgumentList, 0).TextValue);
                            decimal n = Arg(ArgumentList, 1).NumericValue;
                            switch (name)
                            {
                                // Years and months take the count truncated toward zero, so 2.9
                                // adds 2. Days, hours, minutes and seconds accept fractions.
                                case "ADDYEARS": dt = dt.AddYears((int)n); break;
                                case "ADDMONTHS": dt = dt.AddMonths((int)n); break;
                                case "ADDDAYS": dt = dt.AddDays((double)n); break;
                                case "ADDHOURS": dt = dt.AddHours((double)n); break;
                                case "ADDMINUTES": dt = dt.AddMinutes((double)n); break;
                                default: dt = dt.AddSeconds((double)n); break;
                            }
                            result.TextValue = dt.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
                        }
                        break;
                    default:
                        // Unknown names give ErrorFunction. A derived class can handle its own
                        // names and hand the rest to this method.
                        result.SetError(ErrorFunction, functionPos);
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception discards the partial result and yields numeric 0 with code 202.
                result = new EasyVariant();
                result.SetError(ErrorEvaluation, functionPos);
            }
            return result;
        }

        /// <summary>定数取得</summary>
        /// <param name="constantName">定数名（大文字）</param>
        /// <param name="constantPos">数式中の定数の位置</param>
        /// <returns>定数の値</returns>
        public virtual EasyVariant calcConstant(string constantName, int constantPos)
        {
            // The base class defines no constants, so every name ends in ErrorConstant.
            EasyVariant result = new EasyVariant();
            result.SetError(ErrorConstant, constantPos);
            return result;
        }

        /// <summary>
        /// Writes the error into the caller's result object and returns false, so the caller can
        /// just break.
        /// </summary>
        private static bool CheckCount(EasyVariant result, ArrayList args, int count, int pos)
        {
            if (args.Count != count)
            {
                result.SetError(ErrorArgumentCount, pos);
                return false;
            }
            return true;
        }

        private static EasyVariant Arg(ArrayList args, int index)
        {
            // Safe to cast because the parser only adds EasyVariant arguments.
            return (EasyVariant)args[index];
        }

        private static int ToInt(EasyVariant value)
        {
            // Rounds half away from zero (2.5 → 3, -2.5 → -3). Values beyond the int range throw,
            // and calcFunction catches that.
            return (int)Math.Round(value.NumericValue, 0, MidpointRounding.AwayFromZero);
        }

        private static int Clamp(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        #endregion

        #region 解析

        /// <summary>
        /// Resets cursor and error so the same instance can evaluate repeatedly.
        /// </summary>
        private EasyVariant Evaluate()
        {
            this._text = this._expression;
            this._pos = 0;
            this._error = null;

            EasyVariant result = this.ParseComparison();
            this.SkipSpace();
            // Text left after a complete parse is an error. A stray ')' gives ErrorBracket;
            // anything else, such as "1 2", gives ErrorSyntax.
            if (this._error == null && this._pos < this._text.Length)
            {
                this.Fail(this._text[this._pos] == ')' ? ErrorBracket : ErrorSyntax, this._pos);
            }
            if (this._error != null)
            {
                // Returns the first recorded error, not whatever the parse methods returned
                // afterwards.
                return this._error;
            }
            return result;
        }

        /// <summary>最初のエラーを記録します。以後の計算結果は使われません。</summary>
        private EasyVariant Fail(int code, int pos)
        {
            // A new error object is returned to the caller every time, but only the first one is
            // recorded in _error.
            EasyVariant error = new EasyVariant();
            error.SetError(code, pos);
            if (this._error == null)
            {
                this._error = error;
            }
            return error;
        }

        /// <summary>計算結果のエラーを記録します。</summary>
        private EasyVariant Check(EasyVariant value)
        {
            // A null from an overridden function or constant is treated as numeric 0.
            if (value == null)
            {
                value = new EasyVariant();
            }
            if (value.IsError && this._error == null)
            {
                this._error = value;
            }
            return value;
        }

        private void SkipSpace()
        {
            while (this._pos < this._text.Length && (char.IsWhiteSpace(this._text[this._pos])))
            {
                this._pos++;
            }
        }

        private bool Accept(string op)
        {
            this.SkipSpace();
            // Matches only when every character of op is present at _pos. Near the end of the text
            // the shorter comparison fails, so nothing is consumed.
            if (string.CompareOrdinal(this._text, this._pos, op, 0, op.Length) == 0)
            {
                this._pos += op.Length;
                return true;
            }
            return false;
        }

        // 比較 = < > <= >=
        private EasyVariant ParseComparison()
        {
            // Comparisons chain left to right: "1<2<3" evaluates (1<2) = 1, then 1<3 = 1.
            EasyVariant left = this.ParseConcat();
            while (this._error == null)
            {
                this.SkipSpace();
                int opPos = this._pos;
                string op;
                // Two-character operators are tried first; otherwise "<=" would be read as "<"
                // followed by a parse of "=".
                if (this.Accept("<=")) op = "<=";
                else if (this.Accept(">=")) op = ">=";
                else if (this.Accept("<")) op = "<";
                else if (this.Accept(">")) op = ">";
                else if (this.Accept("=")) op = "=";
                else break;

                EasyVariant right = this.ParseConcat();
                if (this._error != null) break;

                int cmp;
                // The comparison is numeric only when both sides parse as numbers, so "10" > "9"
                // is true. Otherwise the rounded text forms are compared ordinally, so 1.4 against
                // "a" compares "1" with "a".
                if (left.IsNumeric && right.IsNumeric)
                {
                    cmp = left.NumericValue.CompareTo(right.NumericValue);
                }
                else
                {
                    cmp = string.CompareOrdinal(left.TextValue, right.TextValue);
                }
                bool truth;
                switch (op)
                {
                    case "<=": truth = cmp <= 0; break;
                    case ">=": truth = cmp >= 0; break;
                    case "<": truth = cmp < 0; break;
                    case ">": truth = cmp > 0; break;
                    default: truth = cmp == 0; break;
                }
                // The truth value becomes numeric 1 or 0, so it can feed arithmetic or IF.
                left = new EasyVariant(truth ? 1M : 0M);
            }
            return left;
        }

        // 文字列結合 &
        private EasyVariant ParseConcat()
        {
            EasyVariant left = this.ParseAdditive();
            while (this._error == null && this.Accept("&"))
            {
                EasyVariant right = this.ParseAdditive();
                if (this._error != null) break;
                // Joins the text forms, so numbers are rounded first: 1.5 & "x" gives "2x".
                left = new EasyVariant(left.TextValue + right.TextValue);
            }
            return left;
        }

        // 加減 + -
        private EasyVariant ParseAdditive()
        {
            EasyVariant left = this.ParseMultiplicative();
            while (this._error == null)
            {
                this.SkipSpace();
                int opPos = this._pos;
                bool plus;
                if (this.Accept("+")) plus = true;
                else if (this.Accept("-")) plus = false;
                else break;

                EasyVariant right = this.ParseMultiplicative();
                if (this._error != null) break;
                // Numeric strings pass ("12" + 1 = 13). "a" + 1 gives ErrorType at the '+'
                // position.
                if (!left.IsNumeric || !right.IsNumeric)
                {
                    return this.Fail(ErrorType, opPos);
                }
                left = new EasyVariant(plus ? left.NumericValue + right.NumericValue : left.NumericValue - right.NumericValue);
            }
            return left;
        }

        // 乗除剰余 * / %
        private EasyVariant ParseMultiplicative()
        {
            EasyVariant left = this.ParseUnary();
            while (this._error == null)
            {
                this.SkipSpace();
                int opPos = this._pos;
                char op;
                if (this.Accept("*")) op = '*';
                else if (this.Accept("/")) op = '/';
                else if (this.Accept("%")) op = '%';
                else break;

                EasyVariant right = this.ParseUnary();
                if (this._error != null) break;
                if (!left.IsNumeric || !right.IsNumeric)
                {
                    return this.Fail(ErrorType, opPos);
                }
                decimal a = left.NumericValue;
                decimal b = right.NumericValue;
                // Both '/' and '%' reject a zero divisor; '*' does not need the check.
                if (op != '*' && b == 0M)
                {
                    return this.Fail(ErrorDivideByZero, opPos);
                }
                // Decimal arithmetic, for example 7 / 2 = 3.5 and 7 % 3 = 1.
                left = new EasyVariant(op == '*' ? a * b : (op == '/' ? a / b : a % b));
            }
            return left;
        }

        // 単項 - +
        private EasyVariant ParseUnary()
        {
            this.SkipSpace();
            int opPos = this._pos;
            // Recursion lets unary operators stack: "--3" gives 3 and "-+3" gives -3.
            if (this.Accept("-"))
            {
                EasyVariant value = this.ParseUnary();
                if (this._error != null) return value;
                if (!value.IsNumeric)
                {
                    return this.Fail(ErrorType, opPos);
                }
                return new EasyVariant(-value.NumericValue);
            }
            if (this.Accept("+"))
            {
                return this.ParseUnary();
            }
            return this.ParsePrimary();
        }

        // 数値、文字列、括弧、関数、定数
        private EasyVariant ParsePrimary()
        {
            this.SkipSpace();
            int start = this._pos;
            // Reached for an empty expression or a dangling operator such as "1+", giving
            // ErrorSyntax at the end.
            if (start >= this._text.Length)
            {
                return this.Fail(ErrorSyntax, start);
            }
            char c = this._text[start];

            if (c == '(')
            {
                this._pos++;
                // A full comparison-level expression is allowed inside brackets. A missing ')'
                // reports ErrorBracket at the '(' position.
                EasyVariant value = this.ParseComparison();
                if (this._error != null) return value;
                if (!this.Accept(")"))
                {
                    return this.Fail(ErrorBracket, start);
                }
                return value;
            }

            if (c == '"')
            {
                StringBuilder sb = new StringBuilder();
                this._pos++;
                while (true)
                {
                    if (this._pos >= this._text.Length)
                    {
                        // An unterminated string reports ErrorString at its opening quote.
                        return this.Fail(ErrorString, start);
                    }
                    char ch = this._text[this._pos++];
                    if (ch == '"')
                    {
                        // A doubled quote inside a string stands for one quote: "a""b" reads as
                        // a"b.
                        if (this._pos < this._text.Length && this._text[this._pos] == '"')
                        {
                            sb.Append('"');
                            this._pos++;
                            continue;
                        }
                        break;
                    }
                    sb.Append(ch);
                }
                return new EasyVariant(sb.ToString());
            }

            if (char.IsDigit(c) || c == '.')
            {
                // Consumes every digit and dot, so "1.2.3" is taken whole and then fails to parse.
                // There is no exponent or sign here; signs come from ParseUnary.
                while (this._pos < this._text.Length && (char.IsDigit(this._text[this._pos]) || this._text[this._pos] == '.'))
                {
                    this._pos++;
                }
                decimal number;
                if (!decimal.TryParse(this._text.Substring(start, this._pos - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                {
                    return this.Fail(ErrorSyntax, start);
                }
                return new EasyVariant(number);
            }

            if (char.IsLetter(c) || c == '_')
            {
                while (this._pos < this._text.Length && (char.IsLetterOrDigit(this._text[this._pos]) || this._text[this._pos] == '_'))
                {
                    this._pos++;
                }
                // Upper-cased here, which makes function and constant names case-insensitive.
                string name = this._text.Substring(start, this._pos - start).ToUpper();
                // Accept skips whitespace, so "LEFT (" is still a call. A name without '(' is a
                // constant.
                if (this.Accept("("))
                {
                    ArrayList args = new ArrayList();
                    // Empty brackets give an empty argument list.
                    if (!this.Accept(")"))
                    {
                        while (true)
                        {
                            EasyVariant arg = this.ParseComparison();
                            if (this._error != null) return arg;
                            args.Add(arg);
                            if (this.Accept(",")) continue;
                            if (this.Accept(")")) break;
                            // An argument not followed by ',' or ')' reports ErrorBracket at the
                            // function name.
                            return this.Fail(ErrorBracket, start);
                        }
                    }
                    // Check records any error that the function placed in its result.
                    return this.Check(this.calcFunction(name, args, start));
                }
                return this.Check(this.calcConstant(name, start));
            }

            // Any other leading character, such as '#', is a syntax error.
            return this.Fail(ErrorSyntax, start);
        }

        #endregion
    }
}
