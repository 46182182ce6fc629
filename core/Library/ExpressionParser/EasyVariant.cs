/*
 * Holds one expression value that is either text or a decimal number, plus an error code, and
 * converts between the two forms on read. Whichever setter ran last decides the form. Setting an
 * error forces the value to numeric zero but keeps the code.
 */
using System;
using System.Globalization;

namespace EvvoDex.Library.ExpressionParser
{
    /// <summary>
    /// 数式の値（数値または文字列）とエラー情報を保持するクラス
    /// </summary>
    /// <remarks>
    /// 数値として設定された値は、文字列として取り出すと小数点以下を四捨五入した整数で表されます。
    /// 文字列として設定された値は、数値として解釈できればその数値、できなければ 0 を返します。
    /// エラーが設定された値は数値の 0 となり、文字列では "0" を返します。
    /// </remarks>
    public class EasyVariant
    {
        /// <summary>
        /// Chooses the stored form: when true only _text is used, otherwise only _number.
        /// </summary>
        private bool _isText;
        private string _text = string.Empty;
        private decimal _number;
        private int _errorCode;

        /// <summary>数値 0 で初期化します。</summary>
        public EasyVariant()
        {
        }

        /// <summary>数値で初期化します。</summary>
        public EasyVariant(decimal value)
        {
            this.NumericValue = value;
        }

        /// <summary>文字列で初期化します。</summary>
        public EasyVariant(string value)
        {
            this.TextValue = value;
        }

        /// <summary>値が文字列として設定されているかどうか</summary>
        public bool IsText
        {
            get { return this._isText; }
        }

        /// <summary>文字列としての値</summary>
        public string TextValue
        {
            get
            {
                if (this._isText)
                {
                    return this._text;
                }
                // A number read as text is rounded half away from zero, so 2.5 gives "3" and -2.5
                // gives "-3".
                return Math.Round(this._number, 0, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                this._isText = true;
                // A null string is stored as empty, which reads back as numeric 0.
                this._text = value ?? string.Empty;
            }
        }

        /// <summary>数値としての値</summary>
        public decimal NumericValue
        {
            get
            {
                if (!this._isText)
                {
                    return this._number;
                }
                decimal value;
                // Text is parsed on every read. For example "12.5" gives 12.5 and "abc" falls
                // through to 0.
                if (TryParseNumber(this._text, out value))
                {
                    return value;
                }
                return 0M;
            }
            set
            {
                this._isText = false;
                this._text = string.Empty;
                this._number = value;
            }
        }

        /// <summary>数値として解釈できる値かどうか（数値、または数値の文字列）</summary>
        public bool IsNumeric
        {
            get
            {
                decimal value;
                // A number always counts as numeric. Text counts only if it parses, so "" is
                // numeric and "abc" is not.
                return !this._isText || TryParseNumber(this._text, out value);
            }
        }

        /// <summary>エラーが設定されているかどうか</summary>
        public bool IsError
        {
            get { return this._errorCode != 0; }
        }

        /// <summary>エラーコード（0 はエラーなし）</summary>
        public int ErrorCode
        {
            get { return this._errorCode; }
        }

        /// <summary>
        /// エラーを設定します。値は数値の 0 になります。
        /// </summary>
        /// <param name="code">エラーコード（201:引数の数が不正、202:評価の失敗 など）</param>
        /// <param name="pos">数式中の位置（保持しません）</param>
        public void SetError(int code, int pos)
        {
            this._errorCode = code;
            // Goes through the NumericValue setter, so any stored text is dropped. The error code
            // set above is not reset by it.
            this.NumericValue = 0M;
        }

        /// <summary>文字列を数値として解釈します。空文字列は 0 です。</summary>
        internal static bool TryParseNumber(string text, out decimal value)
        {
            // Blank or whitespace-only text counts as a successful parse giving 0.
            if (text == null || text.Trim().Length == 0)
            {
                value = 0M;
                return true;
            }
            // NumberStyles.Number with the invariant culture accepts a sign, a '.' decimal point
            // and ',' group separators, so " -1,000.5 " parses to -1000.5.
            return decimal.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>文字列としての値を返します。</summary>
        public override string ToString()
        {
            return this.TextValue;
        }
    }
}
