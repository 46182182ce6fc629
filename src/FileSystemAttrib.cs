/*
 * Reports whether a document file is read-only by reading its file attributes, and keeps the
 * checked path in PathName.
 */
using System;
using System.IO;

namespace EvvoDex.Template
{
    /// <summary>
    /// 文書ファイルの読み書きの属性です。
    /// </summary>
    public enum DOC_ATTRIB
    {
        /// <summary>読み取り専用。</summary>
        READ = 0,
        /// <summary>読み書きできる。</summary>
        READWRITE = 1,
    }

    /// <summary>
    /// ファイルシステムの属性を読む基本クラスです。
    /// </summary>
    public class FileSystemAttrib
    {
        /// <summary>
        /// 対象のファイルのパスを取得または設定します。
        /// </summary>
        public string PathName { get; set; }

        /// <summary>
        /// 文書ファイルが読み取り専用かどうかを返します。ファイルがないときは READWRITE です。
        /// </summary>
        public DOC_ATTRIB GetAttribFromDoc(string docPathName)
        {
            PathName = docPathName;
            // A null, empty or missing path counts as writable, so only an existing file with the
            // read-only flag gives READ.
            if (string.IsNullOrEmpty(PathName) || !File.Exists(PathName))
            {
                return DOC_ATTRIB.READWRITE;
            }
            FileAttributes attributes = File.GetAttributes(PathName);
            // Only the ReadOnly bit is tested; other flags such as Hidden or Archive do not affect
            // the result.
            return (attributes & FileAttributes.ReadOnly) != 0 ? DOC_ATTRIB.READ : DOC_ATTRIB.READWRITE;
        }
    }
}
