namespace EvvoDex.Template
{
    using System;
    
    /// <summary>
	/// 固有例外クラス
	/// </summary>
	public class ImageOperationException : Exception
	{	    /// <summary>
        /// 保持している例外コード
        /// </summary>
        public ImSourceErrorCode errCode = ImSourceErrorCode.UnKnown;

        /// <summary>
        /// errCode stays UnKnown for every constructor except the one taking a code.
        /// </summary>
        public ImageOperationException() { }

        /// <summary>
        /// 指定した例外コードをセットします。
        /// </summary>
        /// <param name="eCode">エラーコード</param>
        public ImageOperationException(ImSourceErrorCode eCode)
        {
            // Only the code is set here. Message keeps the base class's default text.
            errCode = eCode;
        }

		/// <summary>
		/// メッセージを指定して例外インスタンス作成
		/// </summary>
		/// <param name="message">メッセージ</param>
		public ImageOperationException(string message) : base(message) {}

		/// <summary>
		/// メッセージ、継承元例外オブジェクトを指定して例外インスタンス作成
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="inner">
		/// 継承元の例外オブジェクト
		/// </param>
		public ImageOperationException(string message, Exception inner) : base(message, inner) {}
	}
}
