using System;

namespace EvvoDex.Template.FileConverters
{
    /// <summary>
    /// ファイルコンバータークラスの例外クラスです。
    /// </summary>
    internal class FileConverterException : Exception
    {
        /// <summary>
        /// エラーコードです。
        /// </summary>
        public ErrorCode errCode = ErrorCode.UnKnown;

        /// <summary>
        /// ファイルコンバータークラスの例外クラスのインスタンスを
        /// 初期化します。
        /// </summary>
        public FileConverterException() : base()
        {
        }

        /// <summary>
        /// 指定したエラーメッセージで、ファイルコンバータークラスの
        /// 例外クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="eCode">エラーコード</param>
        public FileConverterException(ErrorCode eCode)
        {
            // Only the code is set here; the message is the default one from Exception.
            this.errCode = eCode;
        }

        /// <summary>
        /// 指定したメッセージで、ファイルコンバータークラスの例外クラスの
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public FileConverterException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 指定したメッセージ、および、この例外の原因を示す内部例外に、
        /// ファイルコンバータークラスの例外クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="inner">原因を示す内部例外</param>
        public FileConverterException(string message, Exception inner)
            :base(message, inner)
        {
        }

    }
}
