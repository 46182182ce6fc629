using System;
using System.IO;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template.FileConverters
{
    /// <summary>
    /// ファイル変換の結果コードです。
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>正常終了。</summary>
        NoError = 0,
        /// <summary>不明なエラー。</summary>
        UnKnown = 1,
        /// <summary>フォームタイプがフリーのため開けません。</summary>
        FormType_Free = 2,
        /// <summary>フォームタイプがリピートのため開けません。</summary>
        FormType_Repeat = 3,
        /// <summary>対応していない形式です。</summary>
        NotSupportFormat = 4,
        /// <summary>作成中のフォームとデザインが異なります。</summary>
        DifferentLabelDesign = 5,
    }

    /// <summary>
    /// 他社製の文書ファイル (Files.IsFriendFileType が認める形式) を文書に変換します。
    /// </summary>
    /// <remarks>
    /// 変換元の形式の仕様はこのプロジェクトにないため、どの形式も対応外として
    /// FileConverterException (NotSupportFormat) を投げます。Files はこれを「対応していない形式」の
    /// メッセージにします。
    /// </remarks>
    public class FileConverter
    {
        /// <summary>
        /// 指定したストリームの文書を変換します。
        /// </summary>
        /// <param name="stream">変換元のファイル。</param>
        /// <param name="fromType">変換元の形式 (Files.IsFriendFileType の番号)。</param>
        /// <param name="pageCount">変換したページ数。</param>
        internal Document Convert(Stream stream, int fromType, ref int pageCount)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            pageCount = 0;
            throw new FileConverterException(ErrorCode.NotSupportFormat);
        }
    }
}
